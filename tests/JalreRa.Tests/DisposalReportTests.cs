/*
 * Runs Report Center disposal, scale, LEED and freight reports on the installed databases shared
 * through InstalledFixture: each test inserts landfill tickets (LM02), scale tickets (LF05H
 * headers with LF05D lines, through ScaleTicket), transfer batches or freight charges, renders a
 * report by number through ReportCenterRun.Pdf with a callback that sets the options control, and
 * checks the PDF's text pieces. Most tests work on the single date Day, with a row a few days
 * before or after it to show the range leaves it out. Joining the pieces with '|' lets a test
 * match a printed row's cells in order, while Contains on the list matches one whole piece.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace JalreRa.Tests
{
    /// <summary>
    /// The Report Center's disposal and scale reports, on the installer's tables with rows the
    /// tests insert.
    /// </summary>
    public class DisposalReportTests : IClassFixture<InstalledFixture>
    {
        private readonly InstalledFixture _fx;
        /// <summary>
        /// Report date shared by the tests so the date pickers and the inserted rows agree.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 5, 12);

        public DisposalReportTests(InstalledFixture fx)
        {
            _fx = fx;
        }

        private void Comp(string sql, params object[] values)
        {
            _fx.Run("MELTEREN_TX_COMP", sql, values);
        }

        /// <summary>A scale ticket (lf05h) with one line (lf05d) of the given weights.</summary>
        private void ScaleTicket(int number, int customer, DateTime date, decimal weightIn, decimal weightOut, decimal adjustment, bool isVoid)
        {
            // Facility SC1 and the void flag are stored on the header; the ticket number is how
            // the line insert finds it.
            Comp("INSERT INTO LF05H (LF05H_NUMB, LF05H_FCTY, LF05H_CUST, LF05H_DTEI, LF05H_VOID) VALUES (@p0, 'SC1', @p1, @p2, @p3)", number, customer, date, isVoid);
            // The line is attached by looking the header up by number, so a ticket number reused
            // in the shared database would attach a line to each matching header. The tests expect
            // weight in minus weight out as the net, e.g. 15000 - 5000 = 10000.
            Comp("INSERT INTO LF05D (LF05D_LINK, LF05D_MATL, LF05D_WEII, LF05D_WEIO, LF05D_ADJQTY, LF05D_ADJR, LF05D_TOT) SELECT LF05H_ID, 'MSW', @p1, @p2, @p3, 'Wet load', 10 FROM LF05H WHERE LF05H_NUMB = @p0",
                number, weightIn, weightOut, adjustment);
        }

        [Fact]
        public void DisposalTicketListing_Detail_ListsTheRangesTicketsLeavingReconciledOnesOut()
        {
            // LM01 names facility DF1, which the tickets below use.
            Comp("INSERT INTO LM01 (LM01_DSTE, LM01_NAME, LM01_ACTIVE, LM01_OWN) VALUES ('DF1', 'North Landfill', 1, '1')");
            Comp("INSERT INTO LM04 (LM04_CODE, LM04_DESC, LM04_ACTIVE) VALUES ('GL', 'Garbage Load', 1)");
            Comp("INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (7001, 'Birch Cafe')");
            // D100 billable, D101 a route's non-billable ticket, D102 the day after the range, D103 reconciled.
            Comp("INSERT INTO LM02 (LM02_NUMB, LM02_DSTE, LM02_DATE, LM02_CUST, LM02_SITE, LM02_SERV, LM02_ROUT, LM02_MATL, LM02_DQTY, LM02_DUOM, LM02_RDATE) VALUES " +
                "('D100', 'DF1', @p0, 7001, 1, 1, 0, 'GL', 2.5, 'TON', NULL), ('D101', 'DF1', @p0, 0, 0, 0, 12, 'GL', 4, 'TON', NULL), " +
                "('D102', 'DF1', @p1, 7001, 1, 1, 0, 'GL', 3, 'TON', NULL), ('D103', 'DF1', @p0, 7001, 1, 1, 0, 'GL', 1, 'TON', @p0)", Day, Day.AddDays(1));

            // Start and end are both Day, so D102 dated the day after is out, and with
            // chkReconciled unchecked the test expects D103, which has LM02_RDATE set, to drop out
            // too.
            List<string> text = ReportCenterRun.Pdf(_fx, 7250, uc =>
            {
                uc.Find<DateTimePicker>("dtStartDate").Value = Day;
                uc.Find<DateTimePicker>("dtEndDate").Value = Day;
                uc.Find<CheckBox>("chkInclude").Checked = true;
                uc.Find<RadioButton>("radDetailReport").Checked = true;
                uc.Find<RadioButton>("radBoth").Checked = true;
                uc.Find<CheckBox>("chkReconciled").Checked = false;
            });

            Assert.Contains("D100", text);
            Assert.Contains("Birch Cafe", text);
            // D101 has customer 0 and route 12 and is still expected with the options chosen.
            Assert.Contains("D101", text);
            Assert.DoesNotContain("D102", text);
            Assert.DoesNotContain("D103", text);
        }

        [Fact]
        public void AverageDisposalWeights_Detail_TicketWeightInTheUnitPerHaul()
        {
            Comp("INSERT INTO CD04 (CD04_CODE, CD04_DESC, CD04_TYPE, CD04_ACTIVE) VALUES ('TN', 'Tons', 1, 1), ('LB', 'Pounds', 1, 1)");
            // Converts pounds to tons at 0.0005, so the 1000 LB ticket counts as 0.5 TN.
            Comp("INSERT INTO LM06 (LM06_UOM1, LM06_UOM2, LM06_FACT) VALUES ('LB', 'TN', 0.0005)");
            // PU is the activity code of the SM01 visits, which supply the two hauls.
            Comp("INSERT INTO CM12 (CM12_CODE, CM12_DESC, CM12_UNIT, CM12_ACTIVE, CM12_STAGED) VALUES ('PU', 'Pull', 'P', 1, 0)");
            Comp("INSERT INTO CD05 (CD05_CODE, CD05_DESC, CD05_ACTIVE) VALUES ('RL', 'Roll Off', 1)");
            Comp("INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE) VALUES (7101, 1, 1, 'RL')");
            // Two pulls; tickets of 3 tons and 1000 pounds: 3.5 tons, 1.75 a haul.
            Comp("INSERT INTO SM01 (SM01_CUST, SM01_SITE, SM01_SERV, SM01_DATE, SM01_ACTV) VALUES (7101, 1, 1, @p0, 'PU'), (7101, 1, 1, @p1, 'PU')", Day, Day.AddDays(1));
            // 3 TN plus 1000 LB converted is 3.5 TN; divided by the two pulls it gives the 1.75
            // average the test expects.
            Comp("INSERT INTO LM02 (LM02_NUMB, LM02_DSTE, LM02_DATE, LM02_CUST, LM02_SITE, LM02_SERV, LM02_DQTY, LM02_DUOM) VALUES ('W1', 'DF2', @p0, 7101, 1, 1, 3, 'TN'), ('W2', 'DF2', @p1, 7101, 1, 1, 1000, 'LB')", Day, Day.AddDays(1));

            List<string> text = ReportCenterRun.Pdf(_fx, 7251, uc =>
            {
                uc.Find<DateTimePicker>("dtStartDate").Value = Day;
                uc.Find<DateTimePicker>("dtEndDate").Value = Day.AddDays(1);
                uc.Find<RadioButton>("radDetail").Checked = true;
                // cmbWeightUnits picks the unit weights are shown in, here tons.
                uc.Find<TxInterface.ComboBox>("cmbWeightUnits").SelectedValue = "TN";
            });

            string rows = string.Join("|", text);
            Assert.Contains("7101", text);
            Assert.Contains("HAULS:|2|WEIGHT:|3.5|AVERAGE_WEIGHT:|1.75", rows);
        }

        [Fact]
        public void ScaleAdjustmentListing_Detail_ListsTheAdjustedLinesOfTicketsNotVoid()
        {
            // 9001 has an adjustment of 350 and is not void, so it is expected; 9002 has no
            // adjustment and 9003 is void.
            ScaleTicket(9001, 7201, Day, 12000, 4000, 350, false);
            ScaleTicket(9002, 7201, Day, 11000, 4000, 0, false);
            ScaleTicket(9003, 7201, Day, 10000, 4000, 500, true);

            List<string> text = ReportCenterRun.Pdf(_fx, 7252, uc =>
            {
                uc.Find<DateTimePicker>("dtStartDate").Value = Day;
                uc.Find<DateTimePicker>("dtEndDate").Value = Day;
                uc.Find<RadioButton>("radDetail").Checked = true;
            });

            Assert.Contains("9001", text);
            Assert.Contains("Wet load", text);
            Assert.DoesNotContain("9002", text);
            Assert.DoesNotContain("9003", text);
        }

        [Fact]
        public void TicketList_ListsTheRangesTicketsWithTheirNetWeight()
        {
            // 8001 nets 15000 - 5000 = 10000; 8002 is void and 8003 is three days before Day.
            ScaleTicket(8001, 7301, Day, 15000, 5000, 0, false);
            ScaleTicket(8002, 7301, Day, 15000, 5000, 0, true);
            ScaleTicket(8003, 7301, Day.AddDays(-3), 15000, 5000, 0, false);

            List<string> text = ReportCenterRun.Pdf(_fx, 7253, uc =>
            {
                uc.Find<DateTimePicker>("dtStartDate").Value = Day;
                uc.Find<DateTimePicker>("dtEndDate").Value = Day;
                // UnMaskedText sets the ticket range 8000 to 8999 without the mask's characters.
                uc.Find<TxInterface.TxMaskedTextBox>("txtTicketFrom").UnMaskedText = "8000";
                uc.Find<TxInterface.TxMaskedTextBox>("txtTicketTo").UnMaskedText = "8999";
            });

            Assert.Contains("8001", text);
            Assert.Contains("NET_WEIGHT:|10000", string.Join("|", text));
            Assert.DoesNotContain("8002", text);
            Assert.DoesNotContain("8003", text);
        }

        [Fact]
        public void ReprintTickets_TicketOfAFacilityWithNoLM01Row_Reprints()
        {
            // Today's closed ticket 8401 of facility SC1, which has no LM01 row (so no 2-up setting).
            Comp("INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (8401, 'Alder Yard')");
            // Dated today because the callback sets no options; LF05H_CLOSED and LF05H_INBOUND are
            // both set, and the number is stored as a string here.
            Comp("INSERT INTO LF05H (LF05H_NUMB, LF05H_FCTY, LF05H_CUST, LF05H_INBOUND, LF05H_DTEI, LF05H_CLOSED) VALUES ('8401', 'SC1', 8401, 1, @p0, 1)", DateTime.Today);
            Comp("INSERT INTO LF05D (LF05D_LINK, LF05D_MATL, LF05D_WEII, LF05D_WEIO, LF05D_TOT) SELECT LF05H_ID, 'MSW', 12000, 4000, 10 FROM LF05H WHERE LF05H_NUMB = '8401'");

            // Only the PDF text is checked: the ticket of a facility without an LM01 row is
            // expected in it.
            List<string> text = ReportCenterRun.Pdf(_fx, 7150, uc => { });

            Assert.Contains("8401", text);
        }

        [Fact]
        public void PendingTicketTransferBatches_ListsTheBatchesNotMerged()
        {
            // SY0B_CONF is 0 for batch 41, 1 for 42 and 2 for 40; the test expects 41 and 42
            // listed with a "Merge failed" piece among them, and 40 left out.
            Comp("INSERT INTO SY0B (SY0B_FNAME, SY0B_FCTY, SY0B_BATCH, SY0B_CONF, SY0B_TCNT) VALUES ('north_41.xml', 'SC1', 41, 0, 12), ('north_42.xml', 'SC1', 42, 1, 9), ('north_40.xml', 'SC1', 40, 2, 30)");

            List<string> text = ReportCenterRun.Pdf(_fx, 7254, uc => { });

            Assert.Contains("north_41.xml", text);
            Assert.Contains("north_42.xml", text);
            Assert.Contains("Merge failed", text);
            Assert.DoesNotContain("north_40.xml", text);
        }

        [Fact]
        public void HistoricalLEEDAudit_DivertedWeightByTheBreakdownsPercentage()
        {
            // Material names live in MELTEREN_DATA while tickets and breakdowns are in the company
            // database; the breakdowns refer to the materials by LEEDW_MATLID 31 and 32.
            _fx.Run("MELTEREN_DATA", "INSERT INTO LEEDW_MATERIAL (LEEDW_MATLID, LEEDW_MATL, LEEDW_ACTIVE) VALUES (31, 'Concrete', 1), (32, 'Old Drywall', 0)");
            Comp("INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (7401, 'Ash Builders')");
            // Ticket L1 has a LEED weight of 8.
            Comp("INSERT INTO LM02 (LM02_NUMB, LM02_DSTE, LM02_DATE, LM02_CUST, LM02_SITE, LM02_LEEDWEIGHT) VALUES ('L1', 'DF3', @p0, 7401, 1, 8)", Day);
            // Three quarters of the 8 tons was concrete; the drywall material is no longer active.
            Comp("INSERT INTO LEEDW_BREAKDOWN (LEEDW_TICKETID, LEEDW_MATLID, LEEDW_PERCENT) SELECT LM02_ID, 31, 75 FROM LM02 WHERE LM02_NUMB = 'L1'");
            // The 25 percent row refers to material 32, marked inactive above.
            Comp("INSERT INTO LEEDW_BREAKDOWN (LEEDW_TICKETID, LEEDW_MATLID, LEEDW_PERCENT) SELECT LM02_ID, 32, 25 FROM LM02 WHERE LM02_NUMB = 'L1'");

            List<string> text = ReportCenterRun.Pdf(_fx, 7255, uc =>
            {
                uc.Find<DateTimePicker>("dtDateFrom").Value = Day;
                uc.Find<DateTimePicker>("dtDateTo").Value = Day;
                uc.Find<CheckBox>("chkInactive").Checked = true;
            });

            string rows = string.Join("|", text);
            Assert.Contains("Ash Builders", text);
            // 75 percent of 8 is 6, printed after the ticket weight on the concrete row.
            Assert.Contains("Concrete|TICKET_WEIGHT:|8.00|DIVERTED_WEIGHT:|6", rows);
            Assert.DoesNotContain("Old Drywall", text);
        }

        [Fact]
        public void OriginsByCustomer_NetWeightByTheOriginsShare()
        {
            Comp("INSERT INTO CD24 (CD24_CODE, CD24_DESC) VALUES ('CTY', 'City Center'), ('SUB', 'Suburbs')");
            // Ticket 7501 nets 14000 - 4000 = 10000.
            ScaleTicket(7501, 7501, Day, 14000, 4000, 0, false);
            // The load's 10000 net came 60 % from the city center and 40 % from the suburbs.
            Comp("INSERT INTO LF05O (LF05O_LINK, LF05O_ORIG, LF05O_PERC) SELECT LF05D_ID, 'CTY', 60 FROM LF05D INNER JOIN LF05H ON LF05H_ID = LF05D_LINK WHERE LF05H_NUMB = 7501");
            // Origin rows hang off the ticket line by LF05D_ID, found through its header by
            // number.
            Comp("INSERT INTO LF05O (LF05O_LINK, LF05O_ORIG, LF05O_PERC) SELECT LF05D_ID, 'SUB', 40 FROM LF05D INNER JOIN LF05H ON LF05H_ID = LF05D_LINK WHERE LF05H_NUMB = 7501");

            List<string> text = ReportCenterRun.Pdf(_fx, 7256, uc =>
            {
                uc.Find<DateTimePicker>("dtStartDate").Value = Day;
                uc.Find<DateTimePicker>("dtEndDate").Value = Day;
                uc.Find<TxInterface.TxMaskedTextBox>("txtCustomerFrom").Text = "7500";
                uc.Find<TxInterface.TxMaskedTextBox>("txtCustomerTo").Text = "7599";
            });

            string rows = string.Join("|", text);
            // Each origin row is code, description, ticket count 1 and its share: 60 percent of
            // 10000 is 6000 and 40 percent is 4000.
            Assert.Contains("CTY|City Center|1|6000", rows);
            Assert.Contains("SUB|Suburbs|1|4000", rows);
        }

        [Fact]
        public void CarrierCost_ReconciledFreightPerCarrier()
        {
            Comp("INSERT INTO CR01 (CR01_ID, CR01_NAME) VALUES (61, 'Quick Freight')");
            // MP13_CARR refers to CR02 610, which links to carrier 61, so the charges roll up
            // under Quick Freight.
            Comp("INSERT INTO CR02 (CR02_ID, CR02_LINK) VALUES (610, 61)");
            // Invoiced 120 and 80 (estimated 100 and 90); one charge not invoiced yet; one void.
            Comp("INSERT INTO MP13 (MP13_CARR, MP13_DATE, MP13_ECHG, MP13_ACHG, MP13_INVC, MP13_VOID) VALUES (610, @p0, 100, 120, 'QF-1', 0), (610, @p0, 90, 80, 'QF-2', 0), (610, @p0, 50, 0, NULL, 0), (610, @p0, 70, 70, 'QF-3', 1)", Day);

            // With Reconciled chosen the test expects only the invoiced, not void charges QF-1 and
            // QF-2 counted.
            List<string> text = ReportCenterRun.Pdf(_fx, 7257, uc =>
            {
                uc.Find<TxInterface.TxDateTimePicker>("dtStartDate").Value = Day;
                uc.Find<TxInterface.TxDateTimePicker>("dtEndDate").Value = Day;
                uc.Find<RadioButton>("radReconciled").Checked = true;
            });

            // The row reads count 2, estimated 100 + 90 = 190.00 and actual 120 + 80 = 200.00; the
            // uninvoiced 50 and void QF-3 are not in it.
            Assert.Contains("Quick Freight|2|190.00|200.00", string.Join("|", text));
        }

        [Fact]
        public void FreightPayable_Detail_InvoicedChargesNotPaidByTheDate()
        {
            Comp("INSERT INTO CR01 (CR01_ID, CR01_NAME) VALUES (62, 'Slow Haul')");
            Comp("INSERT INTO CR02 (CR02_ID, CR02_LINK) VALUES (620, 62)");
            // SH-1 owed; SH-2 paid before the date; SH-3 paid after it; SH-4 dated after it.
            Comp("INSERT INTO MP13 (MP13_CARR, MP13_DATE, MP13_ACHG, MP13_INVC, MP13_PDTE) VALUES (620, @p0, 40, 'SH-1', NULL), (620, @p0, 50, 'SH-2', @p0), (620, @p0, 60, 'SH-3', @p1), (620, @p1, 70, 'SH-4', NULL)",
                Day.AddDays(-5), Day.AddDays(5));

            // As of Day, SH-1 is unpaid, SH-3 is still unpaid because its payment is dated five
            // days later, SH-2 was paid five days before and SH-4 is dated after Day.
            List<string> text = ReportCenterRun.Pdf(_fx, 7258, uc =>
            {
                uc.Find<DateTimePicker>("dtTranDate").Value = Day;
                uc.Find<RadioButton>("radDetail").Checked = true;
            });

            Assert.Contains("SH-1", text);
            Assert.Contains("SH-3", text);
            Assert.DoesNotContain("SH-2", text);
            Assert.DoesNotContain("SH-4", text);
        }
    }
}
