/*
 * Drives the application's Windows Forms screens and user controls directly in xUnit tests,
 * against databases the shared fixture provides. Each test inserts rows through the fixture and
 * opens a dialog or control as the logged-in user. It then sets controls and raises protected
 * handlers by reflection, and asserts on control contents, dialog properties or rows read back
 * with SQL. AsUser wraps each screen in a fixture login. Click, SaveTicket and OnHost clear the
 * synchronization context while buttons run, and OnHost also keeps the host main window up and
 * answers the search or ticket dialog a screen opens. Column and Scalar return query results as
 * invariant text, so stored numbers are compared as strings such as "3.50".
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MelveZo;
using Xunit;

namespace JalreRa.Tests
{
    /// <summary>
    /// The screens the main window opens with what the customer search or a picker hands them,
    /// and those of the customer search's right-click menu, on the installer's tables with rows
    /// the tests insert. Message boxes are traced, not shown (no Windows Forms context while a
    /// button runs), so no test waits on a modal box.
    /// </summary>
    public class MainWindowScreenTests : IClassFixture<InstalledFixture>
    {
        /// <summary>
        /// The class fixture xUnit hands every test of this class; the tests share it and keep
        /// apart by each inserting its own customer numbers, facility codes and record numbers.
        /// </summary>
        private readonly InstalledFixture _fx;

        /// <summary>
        /// xUnit calls this with the single fixture instance it creates for the class.
        /// </summary>
        public MainWindowScreenTests(InstalledFixture fx)
        {
            _fx = fx;
        }

        /// <summary>
        /// Runs job inside the scope of the disposable that the fixture's Login returns; the using
        /// disposes it even when job throws an assertion failure.
        /// </summary>
        private void AsUser(Action job)
        {
            using (_fx.Login())
                job();
        }

        /// <summary>
        /// Clears the current synchronization context only for the duration of the click and
        /// restores it in finally, so a message box the button raises is traced instead of waiting
        /// modally.
        /// </summary>
        private static void Click(Control form, string button)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            // Find searches nested controls too; Single throws when the name matches no control or
            // more than one, and the cast throws when the match is not a Button.
            try { ((Button)form.Controls.Find(button, true).Single()).PerformClick(); }
            finally { SynchronizationContext.SetSynchronizationContext(context); }
        }

        /// <summary>
        /// Finds the one control with that name anywhere below form; Single throws on none or
        /// several, and the cast throws if the type differs.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>A control of a form whose designer gives it no name.</summary>
        private static T Field<T>(Control form, string name) where T : Control
        {
            // Reads a private instance field of the form's own type. GetField returns null when no
            // such field exists, so the following GetValue call throws; a field that exists but
            // holds null yields null, which SearchAndPick relies on to tell which search control
            // the dialog has.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Runs the job with the host's main window up (screens reach it through the user32
        /// stand-in); answer gets the first dialog of type T the host opens meanwhile.
        /// </summary>
        private void OnHost<T>(Action<T> answer, Action job) where T : Form
        {
            // Everything, including building the host window, runs under one login.
            AsUser(() =>
            {
                SynchronizationContext context = SynchronizationContext.Current;
                // Turning AutoInstall off stops the host form's creation from installing a Windows
                // Forms synchronization context, so the context stays null for the whole job and
                // message boxes are traced; both settings are put back in finally.
                bool autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
                WindowsFormsSynchronizationContext.AutoInstall = false;
                SynchronizationContext.SetSynchronizationContext(null);
                try
                {
                    using (JalreRaHost.frmMain host = new JalreRaHost.frmMain())
                    using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
                    {
                        // Reading Handle forces the host's window to be created before job runs,
                        // so it exists as a real window while the screen works.
                        IntPtr handle = host.Handle;
                        // A Windows Forms timer ticks only while a message loop pumps on this
                        // thread, so the check runs every 200 ms during whatever loop job starts,
                        // for example a dialog shown from a button.
                        timer.Tick += (s, e) =>
                        {
                            // Takes the first open form of type T; until one appears, the tick
                            // returns and waits for the next.
                            T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                            if (dialog == null)
                                return;
                            // Stopping before answer means answer runs at most once, even when
                            // answer itself pumps messages and further ticks would be due.
                            timer.Stop();
                            answer(dialog);
                        };
                        timer.Start();
                        // job runs synchronously; if no T dialog ever opens while it runs, answer
                        // never runs and the caller's own assertions are what fail.
                        job();
                    }
                }
                finally
                {
                    WindowsFormsSynchronizationContext.AutoInstall = autoInstall;
                    SynchronizationContext.SetSynchronizationContext(context);
                }
            });
        }

        /// <summary>
        /// As the user searches the text in the host's search dialog (customers or parts) and picks
        /// the row of the results with Enter.
        /// </summary>
        private static void SearchAndPick(SearchDialog.frmSearchDlg dialog, string text, int row)
        {
            // The search dialog holds either a customer or a part search control; Field returns
            // null for the one it does not use.
            SearchDialog.ucSearchControl customers = Field<SearchDialog.ucSearchControl>(dialog, "ucSearch");
            SearchDialog.ucSearchControlPart parts = Field<SearchDialog.ucSearchControlPart>(dialog, "ucSearchPart");
            // When the customer search control is present, it searches the text; otherwise the
            // part search does.
            if (customers != null)
                customers.DoSearch(text);
            else
                parts.DoSearch(text);
            // Both controls expose their results as a DataGrid, so the same row selection and key
            // press work for either.
            DataGrid results = customers != null ? customers.dgSearchResults : parts.dgSearchResults;
            // Row indexes start at 0; a customer search lists the customer, then its site, then
            // its service, so row 2 picks the service.
            results.CurrentRowIndex = row;
            // Raises the protected Control.OnKeyDown with Return by reflection, as a keyboard
            // Enter on the grid would, which hands the current row back to the screen that opened
            // the dialog.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(results, new object[] { new KeyEventArgs(Keys.Return) });
        }

        /// <summary>Customer cust with its site 1 and that site's service 1.</summary>
        private void Service(int cust, string name)
        {
            // Inserts the customer, then its site 1 named after the customer plus " Yard", then
            // service 1 with quantity 1, size 20 and UOM 'YD'. For example, Service(6601, name)
            // gives customer 6601, site 6601/1 and service 6601/1/1.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (@p0, @p1)", cust, name);
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (@p0, 1, @p1)", cust, name + " Yard");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_QTY, CM05_SIZE, CM05_UOM) VALUES (@p0, 1, 1, 1, 20, 'YD')", cust);
        }

        private object Scalar(string db, string sql)
        {
            // The first column of the first row, or null when the query returns no rows.
            return Column(db, sql).FirstOrDefault();
        }

        /// <summary>The first column of the query's rows, as text.</summary>
        private string[] Column(string db, string sql)
        {
            // A new Database connection to the fixture's server is made for each call.
            // Convert.ToString with the invariant culture turns a decimal 3.5 stored with two
            // places into "3.50", regardless of the machine's culture, and turns DBNull into an
            // empty string.
            return new Database(_fx.Server, "jtuser", "jtpass", db).GetDataView(sql, "T").Cast<DataRowView>().Select(r => Convert.ToString(r[0], System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        }

        [Fact]
        public void CustomerIssues_ListTheServicesOpenIssuesAndTheResolvedOnesOnRequest()
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (6101, 'Issue Co')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (6101, 1, 'Issue Yard')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_QTY, CM05_SIZE) VALUES (6101, 1, 1, 1, 6)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD18 (CD18_CODE, CD18_DESC, CD18_ACTIVE) VALUES ('MISS', 'Missed pickup', 1)");
            // Call 8101 is open on service 1, call 8102 is on service 1 but has a close date, and
            // call 8103 is open but on service 2, so it must never appear for service 1.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO SC01 (SC01_CALL, SC01_CUST, SC01_SITE, SC01_SERV, SC01_TYPE, SC01_CMNT, SC01_DREC, SC01_DCLO) VALUES (8101, 6101, 1, 1, 'MISS', 'Bin not emptied', @p0, NULL), (8102, 6101, 1, 1, 'MISS', 'Gate left open', @p0, @p0), (8103, 6101, 1, 2, 'MISS', 'Other service', @p0, NULL)", DateTime.Today);
            AsUser(() =>
            {
                // The dialog is opened for customer 6101, site 1, service 1.
                using (ServiceCalls.dlgCallIssues issues = new ServiceCalls.dlgCallIssues(6101, 1, 1))
                {
                    issues.Show();
                    DataGridView grid = Find<DataGridView>(issues, "dgvIssues");
                    // Only the open call of service 1 is listed at first, with its type shown by
                    // its description rather than its code.
                    Assert.Equal(8101, Assert.Single(grid.Rows.Cast<DataGridViewRow>()).Cells["colID"].Value);
                    Assert.Equal("Missed pickup", grid.Rows[0].Cells["colType"].Value);
                    // The customer label reads the number, " - ", then the customer name.
                    Assert.Equal("6101 - Issue Co", Find<Label>(issues, "lblCustInfo").Text);

                    // Ticking the box adds the closed call 8102 but still leaves out 8103 of
                    // service 2; the ids are sorted because the grid's order is not asserted.
                    Find<CheckBox>(issues, "chkDisplayClosed").Checked = true;
                    Assert.Equal(new[] { 8101, 8102 }, grid.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells["colID"].Value).OrderBy(n => n));
                }
            });
        }

        [Fact]
        public void StopReason_ALostReasonAsksForTheCompetitor()
        {
            // Only 'LOST' has CD03_LOST set, so only that reason should bring up the competitor
            // choice.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD03 (CD03_CODE, CD03_DESC, CD03_ACTIVE, CD03_LOST) VALUES ('MOVE', 'Moved away', 1, 0), ('LOST', 'Lost to competitor', 1, 1)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD29 (CD29_CODE, CD29_DESC, CD29_ACTIVE) VALUES ('ACME', 'Acme Waste', 1)");
            AsUser(() =>
            {
                // Resets TxGlobalDataView's flag for both code tables the test has just filled,
                // before the dialog is built.
                TxGlobalDataView.ResetFlag("CD03");
                TxGlobalDataView.ResetFlag("CD29");
                using (SelectStopReason.dlgSelectStopReason reason = new SelectStopReason.dlgSelectStopReason())
                {
                    reason.Show();
                    ListBox list = Find<ListBox>(reason, "listStopReasons");
                    Assert.False(Find<Label>(reason, "lblCompetitor").Visible);
                    // Selecting the lost reason by value makes the competitor label visible, where
                    // it was hidden for the starting selection.
                    list.SelectedValue = "LOST";
                    Assert.True(Find<Label>(reason, "lblCompetitor").Visible);
                    // With the context cleared, the OK click runs without waiting on any message
                    // box.
                    Click(reason, "btnOK");

                    Assert.True(reason.Saved);
                    Assert.Equal("LOST", reason.SelectedReason);
                    // The competitor is never picked by the test; the single active competitor
                    // inserted above is the one the dialog reports.
                    Assert.Equal("ACME", reason.SelectedCompetitor);
                }
            });
        }

        [Fact]
        public void CustomFieldFilter_OffersTheFieldsActiveListValuesAndKeepsTheChoice()
        {
            // Field 0 has type 5, field 1 has type 0, and field 2 has type 1; the type-0 field
            // must not be offered.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO SY10 (SY10_FLD, SY10_DESC, SY10_FLDT) VALUES (0, 'Region', 5), (1, 'Unused', 0), (2, 'Account Rep', 1)");
            // Every list value uses code 0, tying it to field 0; the inactive value must be left
            // out.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD99 (CD99_CODE, CD99_DESC, CD99_ACTIVE) VALUES (0, 'North', 1), (0, 'South', 1), (0, 'Closed Region', 0)");
            AsUser(() =>
            {
                using (PriceIncrease.dlgCustomFieldFilter filter = new PriceIncrease.dlgCustomFieldFilter())
                {
                    filter.Show();
                    TxInterface.ComboBox fields = Find<TxInterface.ComboBox>(filter, "cmbFieldNum");
                    // Field numbers in the descriptions count from one, so field 0 shows as
                    // "Customer Field 1" and field 2 as "Customer Field 3", while field 1 is
                    // skipped.
                    Assert.Equal(new[] { "Customer Field 1: Region", "Customer Field 3: Account Rep" }, ((DataView)fields.DataSource).Cast<DataRowView>().Select(r => r["Description"].ToString()));
                    Find<TxInterface.ComboBox>(filter, "cmbIs").SelectedIndex = 0;
                    Find<TxInterface.ComboBox>(filter, "cmbEqualTo").SelectedValue = "=";
                    TxInterface.ComboBox values = Find<TxInterface.ComboBox>(filter, "cmbFieldValue");
                    Assert.Equal(new[] { "North", "South" }, ((DataView)values.DataSource).Cast<DataRowView>().Select(r => r["CD99_DESC"].ToString()));
                    // Index 1 of the active values ["North", "South"] is "South".
                    values.SelectedIndex = 1;
                    Click(filter, "btnAccept");

                    Assert.Equal(DialogResult.OK, filter.DialogResult);
                    // The result gives the field's stored number 0, not the one-based number shown
                    // in the list.
                    Assert.Equal(0, filter.CustomField);
                    Assert.Equal("=", filter.Comparitor);
                    Assert.Equal("South", filter.Value1);
                }
            });
        }

        [Fact]
        public void DVIRImages_ShowTheItemsStoredPicturesAndNote()
        {
            // A real 40 by 30 JPEG is encoded so the stored image bytes are a valid picture for
            // the dialog to load.
            byte[] jpeg;
            using (Bitmap picture = new Bitmap(40, 30))
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                picture.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                jpeg = ms.ToArray();
            }
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO DVIRH (DVIRH_TRUK, DVIRH_DTE) VALUES (12, @p0)", DateTime.Today);
            // The detail row is linked to the newest header via MAX(DVIRH_ID), and at 219 the
            // image is linked to the newest detail the same way.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO DVIRD (DVIRD_LINK, DVIRD_NOTE) SELECT MAX(DVIRH_ID), 'Sidewall cut' FROM DVIRH");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO DVIRDIMG (DVIRDIMG_LINK, DVIRDIMG_NAME, DVIRDIMG_IMG) SELECT MAX(DVIRD_ID), 'tire.jpg', @p0 FROM DVIRD", jpeg);
            // Scalar returns the id as text, so it is parsed back to an int for the constructor.
            int item = int.Parse((string)Scalar("MELTEREN_TX_COMP", "SELECT MAX(DVIRD_ID) FROM DVIRD"));
            AsUser(() =>
            {
                using (DVIR.dlgViewImages images = new DVIR.dlgViewImages(item, "Left front tire", "Sidewall cut"))
                {
                    images.Show();
                    ListView list = Find<ListView>(images, "lvDVIRD");
                    Assert.Equal("tire.jpg", Assert.Single(list.Items.Cast<ListViewItem>()).Text);
                    // The title is built from the constructor's second argument and the note label
                    // from its third; the note is not read from DVIRD.
                    Assert.Equal("Images for DVIR Detail item: Left front tire", images.Text);
                    Assert.Equal("Sidewall cut", Find<Label>(images, "lblNote").Text);
                }
            });
        }

        [Fact]
        public void PickupOnMultipleDays_PutsTheCallOnEachDaysRouteAndItsRoutePlan()
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD05 (CD05_CODE, CD05_DESC, CD05_ACTIVE) VALUES ('RL', 'Rear load', 1)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (6201, 'Route Co')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (6201, 1, 'Route Yard')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_QTY, CM05_SIZE, CM05_TYPE, CM05_MAXL) VALUES (6201, 1, 1, 1, 4, 'RL', 3)");
            // Two routes of route type 'R' are inserted, and RM00A lets routes of that type take
            // service type 'RL', which is the service's type.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RM01 (RM01_NUMB, RM01_DESC, RM01_TYPE, RM01_ACTIVE) VALUES (1042, 'East', 'R', 1), (3042, 'East', 'R', 1)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RM00A (RM00A_ROUT, RM00A_SERV) VALUES ('R', 'RL')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM12 (CM12_CODE, CM12_DESC, CM12_UNIT, CM12_ACTIVE, CM12_ROUTABLE) VALUES ('PU', 'Pickup', 'S', 1, 1)");
            // Wednesday's route has a call and a route plan of its own order.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RM02 (RM02_NUMB, RM02_SEQU, RM02_CUST, RM02_SITE, RM02_SERV, RM02_QTY, RM02_ACTV) VALUES (3042, 1.00, 6299, 1, 1, 1, 'PU')");
            // The route plan belongs to route 3042 only, and its one detail is the existing call
            // of customer 6299, sequenced at 5.00.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RPLANH (RPLANH_CODE, RPLANH_NAME, RPLANH_ROUTE) VALUES ('ALT', 'Alternate', 3042)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RPLAND (RPLAND_LINK, RPLAND_RM02ID, RPLAND_SEQU) SELECT RPLANH_ID, RM02_ID, 5.00 FROM RPLANH, RM02 WHERE RPLANH_ROUTE = 3042 AND RM02_CUST = 6299");
            AsUser(() =>
            {
                using (Routing.InsertCallsMulti.dlgInsertCallOnMultipleRoutes pickup = new Routing.InsertCallsMulti.dlgInsertCallOnMultipleRoutes(6201, 1, 1))
                {
                    pickup.Show();
                    // Only routes 1042 and 3042 exist, and the assertions below tie Monday to 1042
                    // and Wednesday to 3042; the Tuesday box is expected to be disabled.
                    Assert.False(Find<CheckBox>(pickup, "chkTuesday").Enabled);
                    Find<CheckBox>(pickup, "chkMonday").Checked = true;
                    Find<CheckBox>(pickup, "chkWednesday").Checked = true;
                    // Saving should insert one call for each ticked day.
                    Click(pickup, "btnSave");
                }
            });

            // Both new calls carry activity 'PU', the routable pickup code; ORDER BY RM02_NUMB
            // puts Monday's route first.
            Assert.Equal(new[] { "1042", "3042" }, Column("MELTEREN_TX_COMP", "SELECT RM02_NUMB FROM RM02 WHERE RM02_CUST = 6201 AND RM02_ACTV = 'PU' ORDER BY RM02_NUMB"));
            // Route 1042 was empty, so its call is sequenced 1.00; route 3042 already had a call
            // at 1.00, so the new one follows at 2.00.
            Assert.Equal(new[] { "1.00", "2.00" }, Column("MELTEREN_TX_COMP", "SELECT RM02_SEQU FROM RM02 WHERE RM02_CUST = 6201 ORDER BY RM02_NUMB"));
            // The new call is added to route 3042's plan after its existing 5.00 detail, at 6.00.
            Assert.Equal("6.00", Scalar("MELTEREN_TX_COMP", "SELECT RPLAND_SEQU FROM RPLAND INNER JOIN RM02 ON RM02_ID = RPLAND_RM02ID WHERE RM02_CUST = 6201"));
            // No record locks are left behind once the dialog has saved and been disposed.
            Assert.Equal("0", Scalar("MELTEREN_TX_COMP", "SELECT COUNT(*) FROM PRGMRECLOCK"));
        }

        [Fact]
        public void SalesContracts_ListTheUsersAndHisRepsOpenContracts()
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD34P (CD34P_CODE, CD34P_DESC) VALUES ('OPEN', 'Open')");
            // Rep 11 is linked to the logged-in user, rep 12 is managed by rep 11, and rep 13 has
            // neither link.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD07 (CD07_CODE, CD07_DESC, CD07_USERID, CD07_MANAGEBY) VALUES (11, 'Sam Seller', 'jtuser', NULL), (12, 'Pat Junior', NULL, '11'), (13, 'Other Branch', NULL, NULL)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CONTPROSPECT (CONTPROSPECT_PROSPECT, CONTPROSPECT_NAME) VALUES (901, 'Bayview Deli')");
            // Q-1 and Q-4 belong to rep 11, Q-2 to rep 12 and Q-3 to rep 13; all four are open.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CONTH (CONTH_NUMB, CONTH_PROSPECT, CONTH_SALESREP, CONTH_STATUS, CONTH_TYPE) VALUES ('Q-1', 901, '11', 'OPEN', 'N'), ('Q-2', 901, '12', 'OPEN', 'N'), ('Q-3', 901, '13', 'OPEN', 'N'), ('Q-4', 901, '11', 'OPEN', 'N')");
            // Q-4 gets a finalized detail row, which is expected to keep it off the list.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CONTD (CONTD_LINK, CONTD_SERV, CONTD_FINALIZED) SELECT CONTH_ID, 1, 1 FROM CONTH WHERE CONTH_NUMB = 'Q-4'");
            AsUser(() =>
            {
                using (Form form = new Form())
                {
                    SalesContract.ucContracts contracts = new SalesContract.ucContracts(SalesContract.ucContracts.FilledBy.HomePage, false);
                    form.Controls.Add(contracts);
                    form.Show();
                    // The control is hosted on a shown form, and the load is called with the
                    // logged-in user's id; it reports success.
                    Assert.True(contracts.LoadContractsIntoDataGrid("jtuser"));
                    DataGridView grid = Find<DataGridView>(contracts, "dgContracts");
                    // Only Q-1 and Q-2 remain: Q-3 belongs to an unrelated rep and Q-4 has a
                    // finalized detail. The values are sorted because the grid's order is not
                    // asserted.
                    Assert.Equal(new[] { "Q-1", "Q-2" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["colContractNumber"].Value.ToString()).OrderBy(n => n));
                    // The name column shows the prospect's name, taken from CONTPROSPECT through
                    // CONTH_PROSPECT.
                    Assert.Equal("Bayview Deli", grid.Rows[0].Cells["colPropectCustomerName"].Value);
                }
            });
        }

        /// <summary>Next year's December, to its 31st.</summary>
        [Fact]
        public void ContainerCalendar_ShowsEachDaysFreeContainersAndTheirDetail()
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD16 (CD16_CODE, CD16_DESC, CD16_ACTIVE, CD16_UOM) VALUES ('RO', 'Roll off', 1, 'YD')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD04 (CD04_CODE, CD04_DESC, CD04_TYPE, CD04_ACTIVE) VALUES ('YD', 'Yards', 2, 1)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CI01 (CI01_UNIT, CI01_TYPE, CI01_SIZE, CI01_UOM) VALUES ('R1', 'RO', 20, 'YD'), ('R2', 'RO', 20, 'YD'), ('R3', 'RO', 20, 'YD')");
            // One of the three is out at a customer.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RM00B (RM00B_CONT, RM00B_SERV) VALUES ('RO', 'RO')");
            // Service 6301/1/1 has type 'RO', which RM00B pairs with container type 'RO', so one
            // of the three units counts as out at the customer.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_QTY, CM05_SIZE, CM05_UOM, CM05_TYPE) VALUES (6301, 1, 1, 1, 20, 'YD', 'RO')");
            // The first of December of next year.
            DateTime december = new DateTime(DateTime.Today.Year + 1, 12, 1);
            AsUser(() =>
            {
                // The selection is a list of [type, size, UOM] lists; the size is given as the
                // text "20.00".
                ContainerManagement.dlgContainerAvailabilityCalendar calendar = new ContainerManagement.dlgContainerAvailabilityCalendar(december, new ArrayList { new ArrayList { "RO", "20.00", "YD" } });
                calendar.Show();
                // The private availability view is read by reflection so its day columns can be
                // checked directly.
                DataView days = (DataView)typeof(ContainerManagement.dlgContainerAvailabilityCalendar).GetField("_containerAvailability", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(calendar);
                // Each day's panel is named month, day and year, for example "December_31_"
                // followed by the year.
                FlowLayoutPanel last = calendar.Controls.Find("December_31_" + december.Year, true).OfType<FlowLayoutPanel>().Single();
                // The panels are filled after Show returns, so messages are pumped every 50 ms
                // until the last day's panel gets a label or 60 seconds pass.
                for (DateTime until = DateTime.Now.AddSeconds(60); last.Controls.Count == 0 && DateTime.Now < until; Thread.Sleep(50))
                    Application.DoEvents();
                // The three units minus the one out leaves 2, shown as type, size and UOM with the
                // count in brackets; the size may show with or without ".00".
                Assert.Matches(@"^RO-20(\.00)?YD\(2\)$", Assert.Single(last.Controls.Cast<Control>()).Text);
                Assert.Equal(december.ToString("MMMM yyyy"), Find<Label>(calendar, "lblCalendarMonth").Text);
                DataRowView rolloff = Assert.Single(days.Cast<DataRowView>());
                // The availability row has a column for each day of the month, named by the day
                // number; column "1" holds the 2 free units of the first.
                Assert.Equal(2, Convert.ToInt32(rolloff["1"]));

                // The detail dialog gets its own view over the calendar's table, for the third of
                // December.
                using (ContainerManagement.dlgContainerInventoryDetail detail = new ContainerManagement.dlgContainerInventoryDetail(december.AddDays(2), DateTime.MinValue, new DataView(days.Table)))
                {
                    detail.Show();
                    DataGridViewRow row = Assert.Single(Find<DataGridView>(detail, "dgvInventory").Rows.Cast<DataGridViewRow>());
                    Assert.Equal("RO - Roll off", row.Cells[0].Value);
                    // The third column repeats the free count of 2 for that day.
                    Assert.Equal(2, Convert.ToInt32(row.Cells[2].Value));
                }
                // The calendar is not in a using block, so it is closed here once the assertions
                // have passed.
                calendar.Close();
            });
        }

        /// <summary>Two hook lifts of generic stock and one tracked unit of the same type, size and UOM.</summary>
        [Fact]
        public void ContainerCalendar_StockHeldBothAsGenericAndAsUnitsShowsAsOneCount()
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD16 (CD16_CODE, CD16_DESC, CD16_ACTIVE, CD16_UOM) VALUES ('HK', 'Hook lift', 1, 'YD')");
            // Two units of stock are held as a generic count in CD16I, and one more is tracked as
            // unit H1 in CI01.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD16I (CD16I_TYPE, CD16I_SIZE, CD16I_UOM, CD16I_QTY, CD16I_GENERIC) VALUES ('HK', 15, 'YD', 2, 1)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CI01 (CI01_UNIT, CI01_TYPE, CI01_SIZE, CI01_UOM) VALUES ('H1', 'HK', 15, 'YD')");
            DateTime december = new DateTime(DateTime.Today.Year + 1, 12, 1);
            AsUser(() =>
            {
                ContainerManagement.dlgContainerAvailabilityCalendar calendar = new ContainerManagement.dlgContainerAvailabilityCalendar(december, new ArrayList { new ArrayList { "HK", "15.00", "YD" } });
                calendar.Show();
                FlowLayoutPanel last = calendar.Controls.Find("December_31_" + december.Year, true).OfType<FlowLayoutPanel>().Single();
                for (DateTime until = DateTime.Now.AddSeconds(60); last.Controls.Count == 0 && DateTime.Now < until; Thread.Sleep(50))
                    Application.DoEvents();
                // The generic 2 and the one unit add up to a single label with a count of 3.
                Assert.Matches(@"^HK-15(\.00)?YD\(3\)$", Assert.Single(last.Controls.Cast<Control>()).Text);
                calendar.Close();
            });
        }

        /// <summary>Front loads first, then carts ticked instead and refreshed.</summary>
        [Fact]
        public void ContainerCalendar_RefreshWithAnotherSelectionHoldsOnlyThatSelection()
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD16 (CD16_CODE, CD16_DESC, CD16_ACTIVE, CD16_UOM) VALUES ('FR', 'Front load', 1, 'YD'), ('CR', 'Cart', 1, 'YD')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CI01 (CI01_UNIT, CI01_TYPE, CI01_SIZE, CI01_UOM) VALUES ('F1', 'FR', 4, 'YD'), ('C1', 'CR', 2, 'YD')");
            DateTime december = new DateTime(DateTime.Today.Year + 1, 12, 1);
            AsUser(() =>
            {
                ContainerManagement.dlgContainerAvailabilityCalendar calendar = new ContainerManagement.dlgContainerAvailabilityCalendar(december, new ArrayList { new ArrayList { "FR", "4.00", "YD" } });
                calendar.Show();
                DataView days = (DataView)typeof(ContainerManagement.dlgContainerAvailabilityCalendar).GetField("_containerAvailability", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(calendar);
                // Tells whether the last day's panel has a label whose text starts with the type
                // code and "-".
                Func<string, bool> shows = type => calendar.Controls.Find("December_31_" + december.Year, true).OfType<FlowLayoutPanel>().Single().Controls.Cast<Control>().Any(label => label.Text.StartsWith(type + "-"));
                for (DateTime until = DateTime.Now.AddSeconds(60); !shows("FR") && DateTime.Now < until; Thread.Sleep(50))
                    Application.DoEvents();
                // The row's SELECTED value is set on the underlying DataRow, so carts are ticked
                // and front loads unticked before the refresh.
                foreach (DataRowView row in (DataView)Find<DataGridView>(calendar, "dgvContainers").DataSource)
                    row.Row["SELECTED"] = row["cd16i_type"].ToString() == "CR";
                // PerformClick runs with the current context still in place, as a real click
                // would.
                Find<Button>(calendar, "btnRefresh").PerformClick();
                for (DateTime until = DateTime.Now.AddSeconds(60); !shows("CR") && DateTime.Now < until; Thread.Sleep(50))
                    Application.DoEvents();
                // Once the cart label shows, the availability view holds only the cart row; the
                // front-load row from the first load is gone.
                Assert.Equal("CR", Assert.Single(days.Cast<DataRowView>())["TYPE"]);
                calendar.Close();
            });
        }

        /// <summary>A calendar disposed before it was ever shown (its Load never ran).</summary>
        [Fact]
        public void ContainerCalendar_DisposedUnshownIsDisposed()
        {
            AsUser(() =>
            {
                // The parameterless constructor is used, and the form is disposed without ever
                // being shown.
                ContainerManagement.dlgContainerAvailabilityCalendar calendar = new ContainerManagement.dlgContainerAvailabilityCalendar();
                calendar.Dispose();
                Assert.True(calendar.IsDisposed);
            });
        }

        [Fact]
        public void Contacts_NewSiteContactIsSavedWithItsOwnNumber()
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (6401, 'Contact Co')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (6401, 1, 'Contact Yard')");
            AsUser(() =>
            {
                using (CustomerContacts.dlgViewContacts contacts = new CustomerContacts.dlgViewContacts(6401, 1))
                {
                    contacts.Show();
                    // The grid's source is a DataView, and rows added through it are what Save
                    // writes.
                    DataView rows = (DataView)Find<DataGrid>(contacts, "dgContacts").DataSource;
                    // AddNew starts a new row, and EndEdit commits it into the view, as leaving a
                    // new grid row would.
                    DataRowView contact = rows.AddNew();
                    contact["CC01_FNAME"] = "Dana";
                    contact["CC01_LNAME"] = "Reyes";
                    contact["CC01_TITLE"] = "Dispatcher";
                    contact.EndEdit();
                    Click(contacts, "btnSave");
                }
            });

            // The new contact is checked as one string: the names, site 1, and CC01_SHARED 0 shown
            // as "False"; CC01_NUM must be set.
            Assert.Equal("Dana Reyes Dispatcher 1 False", Scalar("MELTEREN_TX_COMP", "SELECT CC01_FNAME + ' ' + CC01_LNAME + ' ' + CC01_TITLE + ' ' + CAST(CC01_SITE AS varchar(5)) + ' ' + CASE CC01_SHARED WHEN 0 THEN 'False' ELSE 'True' END FROM CC01 WHERE CC01_CUST = 6401 AND CC01_NUM IS NOT NULL"));
        }

        [Fact]
        public void Contacts_EditedSiteContactLeavesTheSameNamedContactOfAnotherSite()
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (6402, 'Twin Co')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (6402, 1, 'North Yard'), (6402, 2, 'South Yard')");
            // Both sites get a contact with the same first and last name, differing only by site
            // and phone.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CC01 (CC01_CUST, CC01_SITE, CC01_FNAME, CC01_LNAME, CC01_PHON, CC01_SHARED) VALUES (6402, 1, 'Lee', 'Park', '5551110000', 0), (6402, 2, 'Lee', 'Park', '5552220000', 0)");
            AsUser(() =>
            {
                using (CustomerContacts.dlgViewContacts contacts = new CustomerContacts.dlgViewContacts(6402, 1))
                {
                    contacts.Show();
                    // Row 0 of the dialog opened for site 1 is that site's contact.
                    DataRowView contact = ((DataView)Find<DataGrid>(contacts, "dgContacts").DataSource)[0];
                    contact["CC01_PHON"] = "5553330000";
                    contact.EndEdit();
                    Click(contacts, "btnSave");
                }
            });

            // Only site 1's phone changes; site 2's contact of the same name keeps its number.
            Assert.Equal(new[] { "1 5553330000", "2 5552220000" }, Column("MELTEREN_TX_COMP", "SELECT CAST(CC01_SITE AS varchar(5)) + ' ' + CC01_PHON FROM CC01 WHERE CC01_CUST = 6402 ORDER BY CC01_SITE"));
        }

        [Fact]
        public void PhoneNumbers_ALoggedSitePhoneChangeIsSavedAndLogged()
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_PHON) VALUES (6501, 'Phone Co', '5551112222')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME, CM04_PHON) VALUES (6501, 1, 'Phone Yard', '5553334444')");
            // Field 214 is marked as logged and needs no reason, so a change to it is written to
            // the log without asking for one.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CA01 (CA01_FNUM, CA01_LOGGED, CA01_REQREASON) VALUES (214, 1, 0)");
            AsUser(() =>
            {
                using (CustSitePhone.dlgCustSitePhone phone = new CustSitePhone.dlgCustSitePhone(6501, 1))
                {
                    phone.Show();
                    // The masked box is named after the field number; setting UnMaskedText gives
                    // the digits without the mask.
                    Find<TxInterface.TxMaskedTextBox>(phone, "txtSitePhone_214").UnMaskedText = "5550001111";
                    Click(phone, "btnSave");
                }
            });

            Assert.Equal("5550001111", Scalar("MELTEREN_TX_COMP", "SELECT CM04_PHON FROM CM04 WHERE CM04_CUST = 6501"));
            // The log row holds the value before and the value after, joined here as "before >
            // after".
            Assert.Equal("5553334444 > 5550001111", Scalar("MELTEREN_LOGGING", "SELECT LOG_BVAL + ' > ' + LOG_AVAL FROM TX_LOG WHERE LOG_CUST = 6501 AND LOG_FNUM = 214"));
        }

        /// <summary>
        /// The materials as a user enters them in the grid: a material picked in the empty grid's
        /// first cell, its quantity, a second row whose quantity is changed again and is still in
        /// its cell when the grid is left for the note.
        /// </summary>
        [Fact]
        public void DisposalTicket_MaterialRowsEnteredInTheGridAreSavedWithTheirAmounts()
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO LM01 (LM01_DSTE, LM01_NAME, LM01_ACTIVE, LM01_OWN) VALUES ('DT2', 'Dump Two', 1, '1')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO LM04 (LM04_CODE, LM04_DESC, LM04_ACTIVE, LM04_LEED) VALUES ('GLS', 'Glass', 1, 0), ('MTL', 'Scrap metal', 1, 0)");
            // Both materials have costs at facility DT2, effective a year ago: 42.50 and 30.00 per
            // ton.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO LM05 (LM05_ID, LM05_DSTE, LM05_MATL, LM05_EFFD, LM05_ACTIVE, LM05_COST, LM05_CUOM) VALUES (72, 'DT2', 'GLS', @p0, 1, 42.50, 'TN'), (73, 'DT2', 'MTL', @p0, 1, 30.00, 'TN')", DateTime.Today.AddYears(-1));
            SaveTicket("DT2", "T-800", ticket =>
            {
                // The grid and the quantity editor come from private fields, since the designer
                // gives them no names.
                DataGrid grid = Field<DataGrid>(ticket, "dgMaterials");
                TextBox quantity = QuantityBox(ticket);
                grid.Focus();
                // The grid starts empty, so picking in cell (0,0) starts the first row.
                Pick(ticket, "Glass");
                // Moving to cell (0,1), the quantity of row 0, opens its editor, and 3.5 is typed
                // there.
                grid.CurrentCell = new DataGridCell(0, 1);
                quantity.Text = "3.5";
                // Moving to (1,0) commits 3.5 and starts a second row for the next material.
                grid.CurrentCell = new DataGridCell(1, 0);
                Pick(ticket, "Scrap metal");
                grid.CurrentCell = new DataGridCell(1, 1);
                quantity.Text = "2";
                // Moving away and back to (1,1) commits 2, and 5 is then typed into the same cell.
                grid.CurrentCell = new DataGridCell(0, 1);
                grid.CurrentCell = new DataGridCell(1, 1);
                quantity.Text = "5";
                // Focus moves to the note while 5 is still in the editor, so leaving the grid must
                // commit it.
                Field<TextBox>(ticket, "txtNote1").Focus();
            });

            // Both rows are saved under the ticket number with the UOM 'TN' from the facility's
            // rates.
            Assert.Equal(new[] { "T-800 GLS TN", "T-800 MTL TN" }, Column("MELTEREN_TX_COMP", "SELECT LM02_NUMB + ' ' + LM02_MATL + ' ' + LM02_DUOM FROM LM02 WHERE LM02_DSTE = 'DT2' ORDER BY LM02_MATL"));
            // The amount is quantity times rate: 3.50 × 42.50 = 148.75 and 5.00 × 30.00 = 150.00,
            // so the saved 5.00 shows the last edit was kept.
            foreach (string[] column in new[] { new[] { "LM02_DQTY", "3.50", "5.00" }, new[] { "LM02_DRATE", "42.50", "30.00" }, new[] { "LM02_DAMT", "148.75", "150.00" } })
                Assert.Equal(new[] { column[1], column[2] }, Column("MELTEREN_TX_COMP", "SELECT " + column[0] + " FROM LM02 WHERE LM02_DSTE = 'DT2' ORDER BY LM02_MATL"));
        }

        [Fact]
        public void DisposalTicket_MaterialListClosedWithNoChoiceLeavesNoMaterials()
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO LM01 (LM01_DSTE, LM01_NAME, LM01_ACTIVE, LM01_OWN) VALUES ('DT3', 'Dump Three', 1, '1')");
            // Trace output is captured so the message traced in place of the message box can be
            // checked.
            StringWriter messages = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(messages);
            Trace.Listeners.Add(listener);
            try
            {
                SaveTicket("DT3", "T-900", ticket =>
                {
                    Field<DataGrid>(ticket, "dgMaterials").Focus();
                    // Raises the list's OnDropDown by reflection, as opening it with the mouse
                    // would; DT3 has no material rates.
                    typeof(ComboBox).GetMethod("OnDropDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(MaterialList(ticket), new object[] { EventArgs.Empty });
                    Field<TextBox>(ticket, "txtNote1").Focus();
                });
            }
            finally { Trace.Listeners.Remove(listener); }

            // The listener is removed in finally, but the captured text stays in the writer for
            // this check.
            Assert.Contains("No materials defined.", messages.ToString());
            // Closing the list with nothing chosen leaves no material row to save.
            Assert.Empty(Column("MELTEREN_TX_COMP", "SELECT LM02_MATL FROM LM02 WHERE LM02_DSTE = 'DT3'"));
        }

        /// <summary>
        /// Opens disposal ticket entry on a new ticket of the facility, lets the test enter it and
        /// presses Save &amp; Close.
        /// </summary>
        private void SaveTicket(string facility, string number, Action<DisposalTickets.dlgAddModifyDisposalTicket> enter)
        {
            AsUser(() =>
            {
                using (DisposalTickets.dlgAddModifyDisposalTicket ticket = new DisposalTickets.dlgAddModifyDisposalTicket())
                {
                    // No date key is stored: the load's date check traces its message.
                    SynchronizationContext context = SynchronizationContext.Current;
                    // Clearing the context makes the load's date message and any save messages be
                    // traced rather than shown modally.
                    SynchronizationContext.SetSynchronizationContext(null);
                    try
                    {
                        // Show runs the form's load with the context cleared.
                        ticket.Show();
                        // The window becoming active takes the user's log number (no window manager here to activate it).
                        typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ticket, new object[] { EventArgs.Empty });
                        // The facility box is found among the form's direct controls by its
                        // ValueMember; Single throws if there is not exactly one.
                        ticket.Controls.OfType<ComboBox>().Single(c => c.ValueMember == "DSTE").SelectedValue = facility;
                        Field<TextBox>(ticket, "txtTicketNum_ne").Text = number;
                        // Invokes the private leave handler with null sender and arguments, as
                        // focus leaving the box would, so the entered ticket number is taken up
                        // before the entry.
                        typeof(DisposalTickets.dlgAddModifyDisposalTicket).GetMethod("txtTicketNum_ne_Leave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ticket, new object[] { null, null });
                        enter(ticket);
                        // Save & Close runs last, still with the context cleared, after the test's
                        // entry.
                        Field<Button>(ticket, "btnSaveClose").PerformClick();
                    }
                    finally { SynchronizationContext.SetSynchronizationContext(context); }
                }
            });
        }

        /// <summary>The list the grid's material cell opens.</summary>
        private static ComboBox MaterialList(Form ticket)
        {
            // Reads the private material column by reflection and returns the combo box it shows
            // in the cell.
            return ((TxInterface.ComboBoxColumn)typeof(DisposalTickets.dlgAddModifyDisposalTicket).GetField("colMaterial", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ticket)).ColumnComboBox;
        }

        /// <summary>The editor of the grid's disposal quantity cell.</summary>
        private static TextBox QuantityBox(Form ticket)
        {
            // Reads the private quantity column by reflection; text typed into its TextBox is the
            // cell's pending edit until the cell is left.
            return ((DataGridTextBoxColumn)typeof(DisposalTickets.dlgAddModifyDisposalTicket).GetField("colDispQty", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ticket)).TextBox;
        }

        /// <summary>Chooses a material in the grid's material cell as a user does in its list.</summary>
        private static void Pick(Form ticket, string description)
        {
            ComboBox list = MaterialList(ticket);
            // FindStringExact returns -1 when no item matches, which would leave nothing selected.
            list.SelectedIndex = list.FindStringExact(description);
            // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so it is
            // raised by reflection to make the pick count as the user's.
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void DisposalTicketEntry_SearchTakesThePickedService()
        {
            Service(6601, "Search Hauling");
            // The results list the customer, its site and its service.
            OnHost<SearchDialog.frmSearchDlg>(dialog => SearchAndPick(dialog, "6601", 2), () =>
            {
                using (DisposalTickets.dlgAddModifyDisposalTicket ticket = new DisposalTickets.dlgAddModifyDisposalTicket())
                {
                    ticket.Show();
                    Field<Button>(ticket, "btnSearch").PerformClick();
                    // The picked service's customer, site and service numbers fill the three
                    // boxes.
                    Assert.Equal(new[] { "6601", "1", "1" }, new[] { "txtCustomerNum", "txtSiteNum", "txtServiceNum" }.Select(f => Field<TextBox>(ticket, f).Text));
                    Assert.Equal("Search Hauling", Field<Label>(ticket, "lblCustomer").Text);
                }
            });
        }

        [Fact]
        public void DisposalTicketEntry_SearchedServiceStaysWhenTheSiteIsTabbedThrough()
        {
            Service(6602, "Tab Hauling");
            // Row 2 picks the service row of customer 6602's results.
            OnHost<SearchDialog.frmSearchDlg>(dialog => SearchAndPick(dialog, "6602", 2), () =>
            {
                using (DisposalTickets.dlgAddModifyDisposalTicket ticket = new DisposalTickets.dlgAddModifyDisposalTicket())
                {
                    ticket.Show();
                    Field<Button>(ticket, "btnSearch").PerformClick();
                    // The site box's leave handler is invoked directly, as tabbing through it
                    // would, and must not clear the searched service.
                    typeof(DisposalTickets.dlgAddModifyDisposalTicket).GetMethod("txtSiteNum_Leave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ticket, new object[] { null, null });
                    Assert.Equal(new[] { "6602", "1", "1" }, new[] { "txtCustomerNum", "txtSiteNum", "txtServiceNum" }.Select(f => Field<TextBox>(ticket, f).Text));
                }
            });
        }

        [Fact]
        public void PartPriceComparison_SearchAddsThePickedPart()
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD04 (CD04_CODE, CD04_DESC, CD04_TYPE, CD04_ACTIVE) VALUES ('EA', 'Each', 1, 1)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO PT01 (PT01_NUMBER, PT01_DESC, PT01_UOM) VALUES ('HYD-66', 'Hydraulic hose', 'EA')");
            // The parts choice makes the Search button open the part search, which searches "hose"
            // and picks row 0.
            SearchInOptions(panel => new ReportCenter.PartPriceComparison.ucPartPriceComparison(panel), "radSelectParts", "btnSearch", "hose", options =>
            {
                // The picked part is added to the options' _dv view.
                DataRowView part = Assert.Single(options._dv.Cast<DataRowView>());
                Assert.Equal("HYD-66 Hydraulic hose", part["PT01_NUMBER"] + " " + part["PT01_DESC"]);
            });
        }

        /// <summary>
        /// Behind the sales module (nothing in the program sets it; the test does): Prospect Master
        /// List's prospect search lists only prospects (the customer, first by number, is left out)
        /// and its customer search still only customers; each adds the pick to its specific list.
        /// </summary>
        [Fact]
        public void ProspectMasterList_SearchesAddThePickedProspectAndCustomer()
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CONTPROSPECT (CONTPROSPECT_PROSPECT, CONTPROSPECT_NAME) VALUES (6932, 'Harbor Bakery')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (6931, 'Harbor Hauling')");
            // The flag is put back in finally so the other tests run with the sales module off.
            User.AllowSalesModule = true;
            try
            {
                // Each entry names the choice, its Search button, the list it fills, and the
                // expected number and name of the pick.
                foreach (string[] search in new[] { new[] { "radProspectSpecific", "btnSearch", "dgSpecificProspects", "6932 Harbor Bakery" }, new[] { "radCustomerSpecific", "btnSearchCustomer", "dgSpecificCustomers", "6931 Harbor Hauling" } })
                    SearchInOptions(panel => new ReportCenter.ProspectMasterList.ucProspectMasterList(panel), search[0], search[1], "Harbor", options =>
                    {
                        // Each search adds exactly one row to its own list; column 0 is the number
                        // and column 1 the name.
                        DataRowView row = Assert.Single(((DataView)Find<DataGrid>(options, search[2]).DataSource).Cast<DataRowView>());
                        Assert.Equal(search[3], row[0] + " " + row[1]);
                    });
            }
            finally { User.AllowSalesModule = false; }
        }

        /// <summary>
        /// Report options on a shown form, with the host up: the choice, then the Search button,
        /// whose dialog searches the text and picks the first result; check reads the options after.
        /// </summary>
        private void SearchInOptions<T>(Func<Panel, T> make, string choice, string button, string text, Action<T> check) where T : Control
        {
            // The dialog's search takes the given text and picks the first result.
            OnHost<SearchDialog.frmSearchDlg>(dialog => SearchAndPick(dialog, text, 0), () =>
            {
                using (Form form = new Form())
                using (Panel panel = new Panel())
                {
                    // The panel is on the form before make builds the options, so the options are
                    // created with a host panel already in place.
                    form.Controls.Add(panel);
                    T options = make(panel);
                    form.Show();
                    // Choosing the option first is what enables that choice's search.
                    Find<RadioButton>(options, choice).PerformClick();
                    // The click runs with the context cleared, and the host's dialog is answered
                    // from the timer while it runs.
                    Click(options, button);
                    check(options);
                }
            });
        }

        /// <summary>
        /// The stored ticket opens over the snapshot, and a quantity changed there is saved at the
        /// facility's rates; the snapshot is usable again after. Behind a date key running to next
        /// year (the check stays; the test inserts the key).
        /// </summary>
        [Fact]
        public void ServiceSnapshot_DoubleClickedTicketOpensInTicketEntry()
        {
            Service(6701, "Ticket Co");
            // A date key running to next year is stored in MELTEREN_DATA for this test only, and
            // the finally deletes it.
            _fx.Run("MELTEREN_DATA", "INSERT INTO TRUXSYS (TRUXSYS_KEY, TRUXSYS_VALUE) VALUES ('DATEKEY', @p0)", TxObjects.Cryptography.DateKey.ConvertDateToDateKey(DateTime.Today.AddYears(1).ToString("MMyyyy")));
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO LM01 (LM01_DSTE, LM01_NAME, LM01_ACTIVE, LM01_OWN) VALUES ('DT67', 'Dump 67', 1, '1')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO LM04 (LM04_CODE, LM04_DESC, LM04_ACTIVE, LM04_LEED) VALUES ('C67', 'Concrete', 1, 0)");
            // Facility DT67 charges a cost of 40 and bills 48 per ton for the material.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO LM05 (LM05_ID, LM05_DSTE, LM05_MATL, LM05_EFFD, LM05_ACTIVE, LM05_COST, LM05_CUOM, LM05_BILL, LM05_BUOM, LM05_PRICETYPE) VALUES (67, 'DT67', 'C67', @p0, 1, 40, 'TN', 48, 'TN', 'F')", DateTime.Today.AddYears(-1));
            // The stored ticket has 2.5 tons: a disposal amount of 2.5 × 40 = 100 and a billed
            // amount of 2.5 × 48 = 120.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO LM02 (LM02_DSTE, LM02_NUMB, LM02_DATE, LM02_MATL, LM02_CUST, LM02_SITE, LM02_SERV, LM02_DQTY, LM02_DUOM, LM02_DRATE, LM02_DAMT, LM02_BQTY, LM02_BUOM, LM02_BAMT) VALUES ('DT67', 'T-6701', @p0, 'C67', 6701, 1, 1, 2.5, 'TN', 40, 100, 2.5, 'TN', 120)", DateTime.Today.AddDays(-2));
            string[] opened = null;
            Exception failure = null;
            bool snapshotEnabled = false;
            try
            {
                // The answer runs inside the ticket dialog's message loop, so its findings are
                // kept in locals and asserted after OnHost returns.
                OnHost<DisposalTickets.dlgAddModifyDisposalTicket>(ticket =>
                {
                    // The facility, ticket number and customer are recorded as the ticket opened,
                    // before any edits.
                    opened = new[] { Convert.ToString(Field<ComboBox>(ticket, "cmbFacility_ne").SelectedValue), Field<TextBox>(ticket, "txtTicketNum_ne").Text, Field<TextBox>(ticket, "txtCustomerNum").Text };
                    // An exception here is kept rather than thrown from the timer tick, and the
                    // ticket is closed so the snapshot's double-click can return.
                    try
                    {
                        DataGrid grid = Field<DataGrid>(ticket, "dgMaterials");
                        grid.Focus();
                        grid.CurrentCell = new DataGridCell(0, 1);
                        // Row 0's quantity is changed to 3 in the editor; moving focus to the note
                        // commits it before saving.
                        QuantityBox(ticket).Text = "3";
                        Field<TextBox>(ticket, "txtNote1").Focus();
                        Field<Button>(ticket, "btnSaveClose").PerformClick();
                    }
                    catch (Exception e)
                    {
                        failure = e;
                        ticket.Close();
                    }
                }, () =>
                {
                    using (Service.Snapshot.dlgServiceSnapshot snapshot = new Service.Snapshot.dlgServiceSnapshot(6701, 1, 1))
                    {
                        snapshot.Show();
                        DataGridView tickets = Find<DataGridView>(snapshot, "dgvDisposalTickets");
                        tickets.Rows[0].Selected = true;
                        // Raises the protected OnCellDoubleClick for column 1 of the selected row
                        // 0, as a double-click would, which opens the stored ticket.
                        typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tickets, new object[] { new DataGridViewCellEventArgs(1, 0) });
                        // Read after the ticket has closed, this shows the snapshot is enabled
                        // again.
                        snapshotEnabled = snapshot.Enabled;
                    }
                });
            }
            finally
            {
                // Removing the key in finally leaves MELTEREN_DATA without it for later tests,
                // even when the test fails.
                _fx.Run("MELTEREN_DATA", "DELETE FROM TRUXSYS WHERE TRUXSYS_KEY = 'DATEKEY'");
            }

            Assert.Equal(new[] { "DT67", "T-6701", "6701" }, opened);
            Assert.Null(failure);
            Assert.True(snapshotEnabled);
            // The new quantity 3 is priced at the facility's rates: a disposal amount of 3 × 40 =
            // 120.00 and a billed amount of 3 × 48 = 144.00.
            Assert.Equal(new[] { "3.00", "120.00", "144.00" }, new[] { "LM02_DQTY", "LM02_DAMT", "LM02_BAMT" }.Select(c => Scalar("MELTEREN_TX_COMP", "SELECT " + c + " FROM LM02 WHERE LM02_DSTE = 'DT67'")));
        }
    }
}
