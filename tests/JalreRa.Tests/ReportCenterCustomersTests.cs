/*
 * Runs five Customers reports on one set of rows. The test builds a commercial customer with a
 * site, a price class priced in the site's zone, and a disposal contract. It adds an email
 * notification type and a prospect note due today. ReportCenterDesk.Missing then exports each
 * report and returns the expected strings it could not find. Assert.Empty prints that list when it
 * is not empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace JalreRa.Tests
{
    /// <summary>
    /// The Report Center's Customers group, each report opened from its tree entry, its options
    /// set on its panel and exported, on the installer's tables with rows the test inserts.
    /// </summary>
    public class ReportCenterCustomersTests : IClassFixture<InstalledFixture>
    {
        private readonly InstalledFixture _fx;

        public ReportCenterCustomersTests(InstalledFixture fx)
        {
            _fx = fx;
        }

        private void Comp(string sql, params object[] values)
        {
            _fx.Run("MELTEREN_TX_COMP", sql, values);
        }

        [Fact]
        public void CustomerReports_ListTheCustomersContractsZonesAndNotes()
        {
            DateTime today = DateTime.Today;
            Comp("INSERT INTO CD11 (CD11_CODE, CD11_DESC, CD11_ACTIVE) VALUES ('C', 'Commercial', 1)");
            Comp("INSERT INTO CD05 (CD05_CODE, CD05_DESC, CD05_ACTIVE) VALUES ('FL', 'Front Load', 1)");
            // CM03_XDTE is set to today, and AG-6101 is the agreement report 7105 expects beside
            // 6101 - Alder Bakery.
            Comp("INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_CUSTTYPE, CM03_EMAIL, CM03_BILLTO, CM03_DEFPC, CM03_AGRE, CM03_XDTE) VALUES (6101, 'Alder Bakery', 'C', 'alder@bakery.test', 1, 1, 'AG-6101', @p0)", today);
            Comp("INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME, CM04_ZONE) VALUES (6101, 1, 'Alder Back Lot', 'DT')");
            // Price class 1 is priced in zone DT through its pickup rate.
            Comp("INSERT INTO PC01 (PC01_NAME, PC01_ACTIVE) VALUES ('Downtown Commercial', 1)");
            // The rows chain by explicit id: PC02 ties service FL to price class 1, PC03 puts the
            // 85.50 rate on PC02 row 1, and PCZONE links zone DT to PC03 row 1.
            Comp("INSERT INTO PC02 (PC02_ID, PC02_PCID, PC02_SERVICE) VALUES (1, 1, 'FL')");
            Comp("INSERT INTO PC03 (PC03_ID, PC03_PCSID, PC03_RATE) VALUES (1, 1, 85.50)");
            Comp("INSERT INTO ZONEH (ZONEH_CODE, ZONEH_NAME, ZONEH_ACTIVE) VALUES ('DT', 'Downtown', 1)");
            Comp("INSERT INTO PCZONE (PCZONE_ZONE, PCZONE_PC03LINK) VALUES ('DT', 1)");
            // A disposal contract of the customer with its rate in effect.
            Comp("INSERT INTO LF10H (LF10H_ID, LF10H_CUST, LF10H_NAME) VALUES (61, 6101, 'Alder tipping contract')");
            // The rate's effective date is 30 days back, so it is already in effect today.
            Comp("INSERT INTO LF10D (LF10D_LINK, LF10D_MATL, LF10D_BUOM, LF10D_RATE, LF10D_EFFD) VALUES (61, 'MSW', 'TON', 38.50, @p0)", today.AddDays(-30));
            Comp("INSERT INTO EMAILNOTIFICATION (EMAILNOTIFICATION_ID, EMAILNOTIFICATION_DOCUMENTTYPE, EMAILNOTIFICATION_ACTIVE, EMAILNOTIFICATION_CATEGORY) VALUES (1, 'Invoices', 1, 1)");
            // A prospect's note due today, of a note type the user's profile (71) may read.
            _fx.Run("MELTEREN_DATA", "INSERT INTO NOTETYPES (NOTETYPES_ACTIVE, NOTETYPES_ID, NOTETYPES_NAME) VALUES (1, 81, 'Quote follow-up')");
            _fx.Run("MELTEREN_DATA", "INSERT INTO COMPNOTE (COMPNOTE_COMPANY, COMPNOTE_NOTETYPE) VALUES ('TX', '81')");
            _fx.Run("MELTEREN_DATA", "INSERT INTO PROFNOTE (PROFNOTE_PROFILE, PROFNOTE_NOTETYPE) VALUES ('71', '81')");
            Comp("INSERT INTO CONTPROSPECT (CONTPROSPECT_PROSPECT, CONTPROSPECT_NAME) VALUES (601, 'Cedar Dental')");
            // The note has type 81, and both its date and its follow-up date are today.
            Comp("INSERT INTO CN03P (CN03_PROSPECT, CN03_DATE, CN03_USER, CN03_TYPE, CN03_SUBJ, CN03_FWUP) VALUES (601, @p0, 'jtuser', 81, 'Call about quote', @p0)", today);

            // One entry per report: tree id, options action and expected strings. Only 7108 needs
            // input on its panel.
            var reports = new List<Tuple<int, Action<Control>, string[]>>
            {
                Tuple.Create(7102, (Action<Control>)(o => { }), new[] { "Alder tipping contract", "MSW" }),
                Tuple.Create(7103, (Action<Control>)(o => { }), new[] { "Alder Back Lot", "Downtown Commercial", "Downtown" }),
                Tuple.Create(7105, (Action<Control>)(o => { }), new[] { "6101 - Alder Bakery", "AG-6101" }),
                Tuple.Create(7106, (Action<Control>)(o => { }), new[] { "alder@bakery.test", "Invoices" }),
                Tuple.Create(7108, (Action<Control>)(o =>
                {
                    // Ticks Used on every row of the panel's note type table, as a user selecting
                    // all types would.
                    foreach (DataRow type in ((JalreRa.ReportCenter.ProspectNoteFollowUpListing.ucProspectNoteFollowUpListing)o).dtNoteType.Rows)
                        type["Used"] = true;
                }), new[] { "Cedar Dental", "Call about quote" }),
            };
            Assert.Empty(ReportCenterDesk.Missing(_fx, reports));
        }
    }
}
