/*
 * Tests of the disposal reports on rows inserted into the company database: a landfill and a
 * transfer station, rates, an inbound and an outbound scale ticket, freight, a tipped route load,
 * gate rates and an imported ticket batch. The first test lists eight reports as tuples of tree
 * id, option setter and expected strings. ReportCenterDesk.Missing runs each of them and gathers
 * what failed, so one assert can report every failure at once. The second test runs the
 * imported-ticket report under a day-first culture through ReportCenterRun.OnWorkstation and
 * ReportCenterRun.Pdf.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace JalreRa.Tests
{
    /// <summary>
    /// The Report Center's disposal reports, each opened from its tree entry, its options set as
    /// the user would and exported, on the installer's tables with rows the test inserts: a
    /// landfill with its rates, today's scale tickets (one in, one shipped out and confirmed) and freight, a load route 1082 tipped
    /// there, the public gate rates and a batch of imported tickets.
    /// </summary>
    public class ReportCenterDisposalTests : IClassFixture<InstalledFixture>
    {
        private readonly InstalledFixture _fx;

        public ReportCenterDisposalTests(InstalledFixture fx)
        {
            _fx = fx;
        }

        private void Comp(string sql, params object[] values)
        {
            _fx.Run("MELTEREN_TX_COMP", sql, values);
        }

        [Fact]
        public void DisposalReports_ListTheTicketsLoadsRatesAndImports()
        {
            // Every date is taken from today, so the reports' default and seven-day ranges cover
            // the rows whatever day the test runs.
            DateTime today = DateTime.Today, yesterday = today.AddDays(-1);
            Comp("INSERT INTO CD04 (CD04_CODE, CD04_DESC, CD04_TYPE, CD04_ACTIVE) VALUES ('TN', 'Tons', 1, 1)");
            Comp("INSERT INTO LM04 (LM04_CODE, LM04_DESC) VALUES ('MSW', 'Municipal Solid Waste')");
            // The landfill the routes haul to, and the company's own transfer station with its scale.
            Comp("INSERT INTO LM01 (LM01_DSTE, LM01_NAME, LM01_ACTIVE, LM01_OWN, LM01_2UP) VALUES ('NLF', 'North Landfill', 1, '1', 0), ('BTS', 'Beech Transfer', 1, '2', 0)");
            // The rate takes effect a year ago, so it is already in force for today's ticket.
            Comp("INSERT INTO LM05 (LM05_DSTE, LM05_MATL, LM05_BUOM, LM05_BILL, LM05_CUOM, LM05_COST, LM05_EFFD) VALUES ('NLF', 'MSW', 'TN', 42.75, 'TN', 30.00, @p0)", today.AddYears(-1));
            Comp("INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (8201, 'Beech Market')");
            Comp("INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (8201, 1, 'Beech Market Dock')");
            // Today's inbound ticket 82001: four tons of solid waste, and the carrier's freight for it.
            Comp("INSERT INTO LF05H (LF05H_NUMB, LF05H_FCTY, LF05H_CUST, LF05H_INBOUND, LF05H_DTEI, LF05H_DTEO, LF05H_VOID, LF05H_CLOSED, LF05H_SUOM) VALUES (82001, 'BTS', 8201, 1, @p0, @p0, 0, 1, 'TN')", today);
            // The detail row takes its link from the header's generated LF05H_ID, selected by
            // ticket number. Weighed 12 in and 8 out gives 4 tons, and 4 × 42.75 = 171.00.
            Comp("INSERT INTO LF05D (LF05D_LINK, LF05D_MATL, LF05D_WEII, LF05D_WEIO, LF05D_BQTY, LF05D_BUOM, LF05D_TUOM, LF05D_RATE, LF05D_TOT) SELECT LF05H_ID, 'MSW', 12, 8, 4, 'TN', 'TN', 42.75, 171.00 FROM LF05H WHERE LF05H_NUMB = 82001");
            // Outbound ticket 82002: four tons shipped to the customer, who confirmed receiving 3.5.
            Comp("INSERT INTO CP01 (CP01_CUST, CP01_CONFIRM) VALUES (8201, 1)");
            Comp("INSERT INTO LF05H (LF05H_NUMB, LF05H_FCTY, LF05H_CUST, LF05H_INBOUND, LF05H_DTEI, LF05H_DTEO, LF05H_VOID, LF05H_CLOSED, LF05H_CASH, LF05H_SUOM) VALUES (82002, 'BTS', 8201, 0, @p0, @p0, 0, 1, 0, 'TN')", today);
            Comp("INSERT INTO LF05D (LF05D_LINK, LF05D_MATL, LF05D_BQTY, LF05D_BUOM, LF05D_TUOM, LF05D_CQTY, LF05D_CUOM) SELECT LF05H_ID, 'MSW', 4, 'TN', 'TN', 3.5, 'TN' FROM LF05H WHERE LF05H_NUMB = 82002");
            Comp("INSERT INTO CR01 (CR01_ID, CR01_NAME) VALUES (82, 'Valley Freight')");
            Comp("INSERT INTO CR02 (CR02_ID, CR02_LINK, CR02_NAME) VALUES (821, 82, 'Valley Freight trailer')");
            // CR02 holds one row, so this cross join yields one freight row: 50.00 expected and
            // 55.00 actual against ticket 82001, dated yesterday.
            Comp("INSERT INTO MP13 (MP13_TICK, MP13_CARR, MP13_ECHG, MP13_ACHG, MP13_TAX, MP13_DATE, MP13_INVC, MP13_VOID) SELECT LF05H_ID, CR02_ID, 50.00, 55.00, 0, @p0, 'VF-82', 0 FROM LF05H, CR02 WHERE LF05H_NUMB = 82001", yesterday);
            // Route 1082's load tipped at the landfill yesterday, driven by 86 in truck 822.
            Comp("INSERT INTO RM01 (RM01_NUMB, RM01_DESC, RM01_ACTIVE) VALUES (1082, 'Beech Route', 1)");
            Comp("INSERT INTO RM04 (RM04_NUMB, RM04_LNAM, RM04_FNAM, RM04_ACTIVE) VALUES (86, 'Birk', 'Bo', 1)");
            Comp("INSERT INTO TR01 (TR01_NUMB, TR01_DESC, TR01_ACTIVE) VALUES (822, 'Packer 822', 1)");
            Comp("INSERT INTO RM05 (RM05_DATE, RM05_ROUT, RM05_SEQ1, RM05_SEQ2, RM05_DRIV, RM05_TRUK) VALUES (@p0, 1082, 1, 99, 86, 822)", yesterday);
            // Uses the route day row's date, route and 1 and 99 values, with tip-in at 11:00 and
            // tip-out at 11:30 yesterday.
            Comp("INSERT INTO LM02 (LM02_RDATE, LM02_ROUT, LM02_SEQ1, LM02_SEQ2, LM02_DSTE, LM02_NUMB, LM02_MATL, LM02_DQTY, LM02_DUOM, LM02_TIN, LM02_TOUT) VALUES (@p0, 1082, 1, 99, 'NLF', 'L-8201', 'MSW', 6, 'TN', @p1, @p2)", yesterday, yesterday.AddHours(11), yesterday.AddHours(11.5));
            // The public gate rates, charged at the landfill.
            Comp("INSERT INTO LF10H (LF10H_ID, LF10H_NAME, LF10H_SDTE) VALUES (82, 'Public gate rates', @p0)", today.AddYears(-1));
            // Header 82 is shared by LF10D_LINK and LF10F_CID. The rate starts a month ago, inside
            // the header's span, which starts a year ago.
            Comp("INSERT INTO LF10D (LF10D_LINK, LF10D_MATL, LF10D_BUOM, LF10D_RATE, LF10D_EFFD) VALUES (82, 'MSW', 'TN', 48.00, @p0)", today.AddMonths(-1));
            Comp("INSERT INTO LF10F (LF10F_CID, LF10F_FCTY) VALUES (82, 'NLF')");
            // Today's batch of imported tickets.
            Comp("INSERT INTO IT01 (IT01_CUST, IT01_SITE, IT01_SERV, IT01_DQTY, IT01_BQTY, IT01_DATE, IT01_NUMB, IT01_SITENAME, IT01_REJECTED, IT01_USER, IT01_BATCHNUM, IT01_BATCHTIME) VALUES (8201, 1, 1, 3, 3, @p0, 'IMP-8201', 'Beech Market Dock', 0, 'jtuser', 8201, @p1)", yesterday, today.AddHours(9));

            // Each tuple holds a tree id, the option changes to make on that report's options
            // control, and the strings its PDF must contain.
            var reports = new List<Tuple<int, Action<Control>, string[]>>
            {
                Tuple.Create(7121, (Action<Control>)(o => { ReportCenterDesk.TickAll(o, "INCLUDE"); o.Find<ComboBox>("cmbBound").SelectedIndex = 0; }), new[] { "82001", "Beech Transfer", "Municipal Solid Waste" }),
                Tuple.Create(7124, (Action<Control>)(o => o.Find<DateTimePicker>("dtDateFrom").Value = today.AddDays(-7)), new[] { "Beech Market" }),
                Tuple.Create(7125, (Action<Control>)(o => o.Find<DateTimePicker>("dtStartTranDate").Value = today.AddDays(-7)), new[] { "Valley Freight" }),
                Tuple.Create(7126, (Action<Control>)(o => { }), new[] { "Public gate rates", "Municipal Solid Waste" }),
                Tuple.Create(7127, (Action<Control>)(o => { }), new[] { "IMP-8201", "Beech Market Dock" }),
                Tuple.Create(7128, (Action<Control>)(o => { ReportCenterDesk.TickAll(o, "USE"); o.Find<DateTimePicker>("dtpStart").Value = today.AddDays(-7); o.Find<ComboBox>("cmbUOM").SelectedValue = "TN"; }), new[] { "North Landfill", "L-8201" }),
                Tuple.Create(7142, (Action<Control>)(o => ReportCenterDesk.TickAll(o, "include")), new[] { "North Landfill", "Municipal Solid Waste" }),
                Tuple.Create(7150, (Action<Control>)(o => { }), new[] { "82001", "Beech Market" }),
            };
            // Missing runs every report in turn and returns text for each one that failed, so the
            // assert message lists all of them.
            List<string> missing = ReportCenterDesk.Missing(_fx, reports);
            Assert.True(missing.Count == 0, string.Join(Environment.NewLine, missing));
        }

        [Fact]
        public void ImportedDisposalTickets_ListTheDaysBatchOnADayFirstWorkstation()
        {
            // Day 14 cannot be a month, so a day-first date such as 14/03/2024 read month-first
            // would not give this day.
            DateTime batchDay = new DateTime(2024, 3, 14);
            Comp("INSERT INTO IT01 (IT01_CUST, IT01_SITE, IT01_SERV, IT01_DQTY, IT01_BQTY, IT01_DATE, IT01_NUMB, IT01_SITENAME, IT01_REJECTED, IT01_USER, IT01_BATCHNUM, IT01_BATCHTIME) VALUES (8203, 1, 1, 2, 2, @p0, 'IMP-8203', 'Rowan Yard', 0, 'jtuser', 8203, @p1)", batchDay, batchDay.AddHours(9));
            // The workstation writes dates day first (14/03/2024).
            List<string> text = ReportCenterRun.OnWorkstation("en-GB", () => ReportCenterRun.Pdf(_fx, 7127, o =>
            {
                o.Find<DateTimePicker>("dtBatchDateFrom").Value = batchDay;
                o.Find<DateTimePicker>("dtBatchDateTo").Value = batchDay;
            }));
            Assert.Contains("IMP-8203", text);
        }
    }
}
