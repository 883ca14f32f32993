/*
 * Exercises the Accounting reports on one set of rows. The first test inserts customers, invoices
 * with their lines, payments, billing parameters, a credit and an online account. It then lists
 * each report's tree id, options action and expected strings. ReportCenterDesk.Missing exports
 * them one by one and returns every expected string it did not find. The assert prints that whole
 * list, so all failing reports show at once. The second test opens A/R Ranking in a
 * ReportCenterDesk and compares previewed grid rows for all reps, then for one rep.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace JalreRa.Tests
{
    /// <summary>
    /// The Report Center's Accounting group, each report opened from its tree entry, its options
    /// set on its panel and exported, on the installer's tables with rows the test inserts.
    /// </summary>
    public class ReportCenterAccountingTests : IClassFixture<InstalledFixture>
    {
        private readonly InstalledFixture _fx;

        public ReportCenterAccountingTests(InstalledFixture fx)
        {
            _fx = fx;
        }

        private void Comp(string sql, params object[] values)
        {
            _fx.Run("MELTEREN_TX_COMP", sql, values);
        }

        [Fact]
        public void AccountingReports_ListTheCompanysInvoicesPaymentsAndAccounts()
        {
            // first is the 1st of the current month, and the period ends at
            // first.AddMonths(1).AddDays(-1). Mid-February, for example, gives the 1st through the
            // 28th or 29th, so today always falls inside the open period.
            DateTime today = DateTime.Today, first = new DateTime(today.Year, today.Month, 1);
            Comp("INSERT INTO CD11 (CD11_CODE, CD11_DESC, CD11_ACTIVE) VALUES ('C', 'Commercial', 1)");
            Comp("INSERT INTO CD52 (CD52_CODE, CD52_DESC, CD52_ACTIVE) VALUES ('CA', 'City Agency', 1)");
            Comp("INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_CUSTTYPE, CM03_COLLAGNT) VALUES (7101, 'Alder Bakery', 'C', 'CA'), (7102, 'Birch Cafe', 'C', 'CA')");
            Comp("INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (7101, 1, 'Alder Back Lot'), (7102, 1, 'Birch Patio')");
            // This month's open period; Alder's invoice of today (service and activity lines), half paid;
            // Birch's invoice paid twice over; Birch's open account balance.
            Comp("INSERT INTO PETT (PETT_SDATE, PETT_EDATE) VALUES (@p0, @p1)", first, first.AddMonths(1).AddDays(-1));
            // Alder's 130.00 is the 100.00 service line plus the 30.00 activity line inserted
            // below, and Birch's 50.00 invoice gets a 100.00 payment. The third row, with
            // DM01_SSIT 0, holds Birch's 75.00 open balance.
            Comp("INSERT INTO DM01 (DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE, DM01_AMOUNT, DM01_SSIT, DM01_PBLE) VALUES (7101, 0, '0000007001', @p0, 130.00, 1, ' '), (7102, 0, '0000007002', @p0, 50.00, 1, ' '), (7102, 0, ' O A  ', @p0, 75.00, 0, ' ')", today);
            Comp("INSERT INTO DM05B (DM05B_LINK, DM05B_DESC, DM05B_AMNT, DM05B_CODE, DM05B_QTY, DM05B_RTYPE, DM05B_TDTE, DM05B_RDATE, DM05B_PERIODCLOSEID, DM05B_SERV, DM05B_SSIT) SELECT DM01_ID, 'Front load service', 100.00, 'FL', 1, 'C', @p0, @p0, 1, 1, 1 FROM DM01 WHERE DM01_INVC = '0000007001'", today);
            Comp("INSERT INTO DM05A (DM05A_LINK, DM05A_DESC, DM05A_AMNT, DM05A_CODE, DM05A_QTY, DM05A_RTYPE, DM05A_TDTE, DM05A_RDATE, DM05A_PERIODCLOSEID, DM05A_SERV, DM05A_SSIT) SELECT DM01_ID, 'Extra pickup', 30.00, 'PU', 1, 'C', @p0, @p0, 1, 1, 1 FROM DM01 WHERE DM01_INVC = '0000007001'", today);
            // Alder's 65.00 payment is half of 130.00 and carries batch 42 and reference CHK-7101;
            // report 7114 finds it once its batch box holds 42.
            Comp("INSERT INTO DM01P (DM01P_LINK, DM01P_TYPE, DM01P_AMNT, DM01P_DATE, DM01P_REFN, DM01P_BATCH) SELECT DM01_ID, 'P', 65.00, @p0, 'CHK-7101', 42 FROM DM01 WHERE DM01_INVC = '0000007001'", today);
            Comp("INSERT INTO DM01P (DM01P_LINK, DM01P_TYPE, DM01P_AMNT, DM01P_DATE) SELECT DM01_ID, 'P', 100.00, @p0 FROM DM01 WHERE DM01_INVC = '0000007002'", today);
            Comp("INSERT INTO SP01 (SP01_NAME, SP01_CODE, SP01_ACTIVE, SP01_DEFA, SP01_PERCENT) VALUES ('Fuel Surcharge', 'FS', 1, 1, 5.00)");
            // Billing parameters are stored under terminal id D_jtuser. Record 1 holds the run's
            // dates and flags, and record 2 the customer range 7101 to 7102 that report 7110 is
            // expected to print.
            Comp("INSERT INTO BPRM (BPRM_TERMID, BPRM_REC, BPRM_CODE, BPRM_DESC, BPRM_IDTE, BPRM_BDTE, BPRM_SERVICE, BPRM_PERIOD, BPRM_DISPOSAL, BPRM_MISCTRAN) VALUES ('D_jtuser', 1, 'H', 'Billing run', @p0, @p0, 1, 1, 0, 0)", today);
            Comp("INSERT INTO BPRM (BPRM_TERMID, BPRM_REC, BPRM_CODE, BPRM_CUST, BPRM_ALL, BPRM_FROM, BPRM_TO) VALUES ('D_jtuser', 2, 'H', 0, 2, 7101, 7102)");
            Comp("INSERT INTO APPLY_CREDIT (APPLY_CUST, APPLY_SITE, APPLY_INVC, APPLY_ACCDATE, APPLY_ACCTOTAL, APPLY_APPLIED, APPLY_RDATE) VALUES (7102, 0, '0000007002', @p0, 50.00, 25.00, @p0)", today);
            Comp("INSERT INTO MP12 (MP12_AMNT) VALUES (412.75)");
            // The company's standard invoice, the one Print Invoices prints.
            Comp("INSERT INTO SY05 (SY05_TYPE, SY05_DEFAULT) VALUES ('STANDARD', 1)");
            Comp("INSERT INTO CC02 (CC02_CUST, CC02_SITE, CC02_ACCTYPE, CC02_NUMBER, CC02_TYPE, CC02_ACTIVE, CC02_CHRGTYPE, CC02_BANKN) VALUES (7102, 1, '0', '****6789', 'PP', 1, 'V', 'First Valley Bank')");
            // The online account rows go to MELTEREN_DATA, not the company database; OPACCESS ties
            // the account to company TX, customer 7101, site 0.
            _fx.Run("MELTEREN_DATA", "INSERT INTO OPACCOUNT (OPACCOUNT_EMAIL, OPACCOUNT_REGISDTE) VALUES ('owner@alder.test', @p0)", today);
            _fx.Run("MELTEREN_DATA", "INSERT INTO OPACCESS (OPACCESS_LINK, OPACCESS_COMP, OPACCESS_CUST, OPACCESS_SITE) SELECT OPACCOUNT_ID, 'TX', 7101, 0 FROM OPACCOUNT WHERE OPACCOUNT_EMAIL = 'owner@alder.test'");

            // Each entry is a tree id, an action run on the report's options panel, and the
            // strings its PDF must contain; an empty lambda keeps the panel's defaults. 7114 keys
            // batch 42 into the masked box. 7147 sets the invoice range to the plain numbers 7001
            // and 7002, which are expected to select the zero-padded 0000007001 and 0000007002.
            // 7120 expects 130, not 130.00.
            var reports = new List<Tuple<int, Action<Control>, string[]>>
            {
                Tuple.Create(7110, (Action<Control>)(o => { }), new[] { "Hauling", "7101", "7102" }),
                Tuple.Create(7111, (Action<Control>)(o => { }), new[] { "owner@alder.test", "7101-Alder Bakery" }),
                Tuple.Create(7112, (Action<Control>)(o => { }), new[] { "Birch Cafe", "City Agency" }),
                Tuple.Create(7113, (Action<Control>)(o => { }), new[] { "0000007002", "Birch Cafe" }),
                Tuple.Create(7114, (Action<Control>)(o => o.Find<TxInterface.TxMaskedTextBox>("txtBatch").UnMaskedText = "42"), new[] { "CHK-7101", "0000007001" }),
                Tuple.Create(7115, (Action<Control>)(o => { }), new[] { "0000007001", "Alder Back Lot" }),
                Tuple.Create(7116, (Action<Control>)(o => { }), new[] { "0000007001" }),
                Tuple.Create(7117, (Action<Control>)(o => { o.Find<RadioButton>("radSelect").Checked = true; o.Find<CheckBox>("chkInclude").Checked = true; }), new[] { "Fuel Surcharge", "Alder Bakery" }),
                Tuple.Create(7133, (Action<Control>)(o => { }), new[] { "Birch Cafe", "0000007002" }),
                Tuple.Create(7134, (Action<Control>)(o => { }), new[] { "0000007001", "Alder Bakery" }),
                Tuple.Create(7139, (Action<Control>)(o => { }), new[] { "412.75" }),
                Tuple.Create(7141, (Action<Control>)(o => { }), new[] { "0000007001", "Alder Bakery" }),
                Tuple.Create(7146, (Action<Control>)(o => { }), new[] { "First Valley Bank", "Birch Patio" }),
                Tuple.Create(7147, (Action<Control>)(o => { o.Find<NumericUpDown>("udFirstInvoice").Value = 7001; o.Find<NumericUpDown>("udLastInvoice").Value = 7002; }), new[] { "0000007001", "Alder Bakery" }),
                // The revenue reports sum the same invoices.
                Tuple.Create(7118, (Action<Control>)(o => { }), new[] { "Billings", "130.00" }),
                Tuple.Create(7119, (Action<Control>)(o => { }), new[] { "100.00", "30.00" }),
                Tuple.Create(7120, (Action<Control>)(o => { }), new[] { "Alder Bakery", "130" }),
                Tuple.Create(7151, (Action<Control>)(o => { }), new[] { "0000007001", "Extra pickup" }),
            };
            // Missing catches an exception per report and records it with that report's trace
            // lines, so one failing report does not stop the rest.
            List<string> missing = ReportCenterDesk.Missing(_fx, reports);
            Assert.True(missing.Count == 0, string.Join(Environment.NewLine, missing));
        }

        /// <summary>
        /// A/R Ranking previewed from the Report Center by a user whose date key runs to next year
        /// (the licence check stays; the test inserts the key): with the sales rep as the options
        /// open (the first entry, all reps), then with one rep picked.
        /// </summary>
        [Fact]
        public void ArRanking_PreviewsAllRepsAndOneRep()
        {
            DateTime today = DateTime.Today;
            // The key is built from next year's month and year in MMyyyy form; a run in June, for
            // example, gives 06 followed by the following year.
            _fx.Run("MELTEREN_DATA", "INSERT INTO TRUXSYS (TRUXSYS_KEY, TRUXSYS_VALUE) VALUES ('DATEKEY', @p0)", TxObjects.Cryptography.DateKey.ConvertDateToDateKey(today.AddYears(1).ToString("MMyyyy")));
            Comp("INSERT INTO CD11 (CD11_CODE, CD11_DESC, CD11_ACTIVE) VALUES ('R', 'Residential', 1)");
            // The rep codes go in as the numbers 7 and 8 while CM03_SREP holds the strings '7' and
            // '8'. Cherry Diner belongs to Rita Rep and Dogwood Deli to Sam Seller, each with one
            // invoice dated 40 days back.
            Comp("INSERT INTO CD07 (CD07_CODE, CD07_DESC, CD07_ACTIVE) VALUES (7, 'Rita Rep', 1), (8, 'Sam Seller', 1)");
            Comp("INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_CUSTTYPE, CM03_CURR, CM03_SREP) VALUES (7103, 'Cherry Diner', 'R', 1, '7'), (7104, 'Dogwood Deli', 'R', 1, '8')");
            Comp("INSERT INTO DM01 (DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE, DM01_AMOUNT) VALUES (7103, 0, '0000007003', @p0, 240.00), (7104, 0, '0000007004', @p0, 90.00)", today.AddDays(-40));
            _fx.Run("MELTEREN_DATA", "INSERT INTO [USER] (USER_CODE, USER_PRICING) VALUES ('jtuser', 1)");
            // Clears the static user held on TxUser, discarding whatever an earlier test left
            // there.
            TxObjects.TxUser._USER = null;
            ReportCenterRun.Allow(_fx, 7109);
            try
            {
                // The desk logs in, switches the working folder and synchronization context, and
                // opens the Report Center at tree entry 7109; Dispose undoes each of these.
                using (ReportCenterDesk desk = new ReportCenterDesk(_fx, 7109))
                {
                    TxInterface.ComboBox reps = desk.Options.Find<TxInterface.ComboBox>("cmbSalesRep");
                    Assert.StartsWith("- All Reps", reps.Text);
                    // Residential customers only (the group's other test adds commercial ones).
                    desk.Options.Find<CheckBox>("chkServicesType").Checked = false;
                    ((JalreRa.ReportCenter.ARRanking.ucARRanking)desk.Options).dtService.Select("CD11_CODE = 'R'")[0]["cd11_used"] = true;
                    // Preview polls up to 300 times at 100 ms for the viewer and returns null if
                    // none opens; the trace messages then serve as the failure text. Rows are
                    // cells joined by |, so Contains finds a name inside a row.
                    List<string> all = desk.Preview() ?? desk.Messages;
                    Assert.True(all.Any(r => r.Contains("Cherry Diner")) && all.Any(r => r.Contains("Dogwood Deli")), string.Join(Environment.NewLine, all));

                    // The combo lists reps as last name, first name. FindStringExact returns -1 if
                    // that text is missing, which would clear the selection.
                    reps.SelectedIndex = reps.FindStringExact("Seller, Sam");
                    List<string> one = desk.Preview() ?? desk.Messages;
                    Assert.True(one.Any(r => r.Contains("Dogwood Deli")) && !one.Any(r => r.Contains("Cherry Diner")), string.Join(Environment.NewLine, one));
                }
            }
            finally
            {
                // Runs even when an assertion fails, so the date key does not outlive this test in
                // the shared MELTEREN_DATA database.
                _fx.Run("MELTEREN_DATA", "DELETE FROM TRUXSYS WHERE TRUXSYS_KEY = 'DATEKEY'");
            }
        }
    }
}
