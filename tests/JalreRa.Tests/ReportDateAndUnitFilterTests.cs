using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Xunit;

namespace JalreRa.Tests
{
    /// <summary>
    /// Report Center reports run from the tree (or, with no tree entry, from their report class) to the
    /// exported PDF, on the installer's tables with rows the tests insert: the dates and units each report filters by, also on workstations whose
    /// culture writes dates day first or decimals with a comma.
    /// </summary>
    public class ReportDateAndUnitFilterTests : IClassFixture<InstalledFixture>
    {
        private readonly InstalledFixture _fx;

        public ReportDateAndUnitFilterTests(InstalledFixture fx)
        {
            _fx = fx;
        }

        private void Comp(string sql, params object[] values)
        {
            _fx.Run("MELTEREN_TX_COMP", sql, values);
        }

        /// <summary>A report with no tree entry, built by its report class under the company's login: the strings of its exported PDF.</summary>
        private List<string> Export(Func<TxReport.ReportBase.TxReport> report)
        {
            using (_fx.Login())
                return Assert.IsType<List<string>>(ReportCenterRun.PdfText(report()));
        }

        /// <summary>A gate rate contract and its rate that both end today are still in force all day.</summary>
        [Fact]
        public void GateRateListing_ContractEndingToday_IsListedAllDay()
        {
            DateTime today = DateTime.Today;
            Comp("INSERT INTO LM04 (LM04_CODE, LM04_DESC) VALUES ('BRK', 'Brick and Block')");
            Comp("INSERT INTO LF10H (LF10H_ID, LF10H_NAME, LF10H_SDTE, LF10H_EDTE) VALUES (93, 'Spring gate rates', @p0, @p1)", today.AddYears(-1), today);
            Comp("INSERT INTO LF10D (LF10D_LINK, LF10D_MATL, LF10D_BUOM, LF10D_RATE, LF10D_EFFD, LF10D_EDTE) VALUES (93, 'BRK', 'TN', 61.00, @p0, @p1)", today.AddMonths(-1), today);

            List<string> text = ReportCenterRun.Pdf(_fx, 7126, o => { });
            Assert.Contains("Spring gate rates", text);
            Assert.Contains("Brick and Block", text);
        }

        /// <summary>The freight of the chosen end day is listed; freight stamped at midnight the day after is not.</summary>
        [Fact]
        public void FreightExpense_ChargeAtMidnightAfterTheEndDate_IsLeftOut()
        {
            DateTime end = new DateTime(2026, 4, 30);
            Comp("INSERT INTO CR01 (CR01_ID, CR01_NAME) VALUES (93, 'Ridge Freight')");
            Comp("INSERT INTO CR02 (CR02_ID, CR02_LINK, CR02_NAME) VALUES (931, 93, 'Ridge Freight van')");
            Comp("INSERT INTO MP13 (MP13_CARR, MP13_ECHG, MP13_ACHG, MP13_TAX, MP13_DATE, MP13_INVC, MP13_VOID) VALUES (931, 20.00, 21.00, 0, @p0, 'RF-END', 0), (931, 30.00, 31.00, 0, @p1, 'RF-NEXT', 0)", end.AddHours(15), end.AddDays(1));

            List<string> text = ReportCenterRun.Pdf(_fx, 7125, o =>
            {
                o.Find<DateTimePicker>("dtStartTranDate").Value = end.AddDays(-7);
                o.Find<DateTimePicker>("dtEndTranDate").Value = end;
            });
            Assert.Contains("RF-END", text);
            Assert.DoesNotContain("RF-NEXT", text);
        }

        /// <summary>In oil mode, a truck's daily entry that records oil and no fuel counts its oil.</summary>
        [Fact]
        public void FuelConsumption_OilMode_CountsEntriesWithOilAndNoFuel()
        {
            DateTime today = DateTime.Today;
            Comp("INSERT INTO CD04 (CD04_CODE, CD04_DESC, CD04_TYPE, CD04_ACTIVE) VALUES ('QT', 'Quarts', 2, 1), ('MI', 'Miles', 4, 1)");
            Comp("INSERT INTO CD13 (CD13_CODE, CD13_DESC, CD13_ACTIVE) VALUES ('RL', 'Rear Loader', 1)");
            Comp("INSERT INTO TR01 (TR01_NUMB, TR01_DESC, TR01_TYPE, TR01_MI, TR01_ACTIVE) VALUES (893, 'Rear loader 893', 'RL', 1, 1)");
            Comp("INSERT INTO ME01 (ME01_TRUK, ME01_DATE, ME01_ENDODOM, ME01_OIL, ME01_OIL_UOM) VALUES (893, @p0, 51200, 7.25, 'QT')", today);

            List<string> text = ReportCenterRun.Pdf(_fx, 7143, o =>
            {
                o.Find<RadioButton>("radOil").Checked = true;
                o.Find<ComboBox>("cmbFuelUOM").SelectedValue = "QT";
                o.Find<DateTimePicker>("dtStartDate").Value = today.AddDays(-7);
                o.Find<DateTimePicker>("dtEndDate").Value = today;
            });
            Assert.Contains("893", text);
            Assert.Contains("7.25", text);
        }

        /// <summary>
        /// With a second company in the company table, the Flash report's productivity converts
        /// loads to the logged-in company's weight and volume units.
        /// </summary>
        [Fact]
        public void Flash_Productivity_UsesTheLoggedInCompanysUnits()
        {
            DateTime day = DateTime.Today.AddDays(-1);
            _fx.Run("MELTEREN_DATA", "UPDATE SY03 SET SY03_DEF3 = 'TN', SY03_VUOM = 'YD' WHERE SY03_CODE = 'TX'");
            _fx.Run("MELTEREN_DATA", "INSERT INTO SY03 (SY03_CODE, SY03_NAME, SY03_DEF3, SY03_VUOM) VALUES ('93', 'Other Yard', 'LB', 'GA')");
            Comp("INSERT INTO CD14 (CD14_CODE, CD14_DESC) VALUES ('RS', 'Residential')");
            Comp("INSERT INTO RM01 (RM01_NUMB, RM01_DESC, RM01_TYPE, RM01_ACTIVE) VALUES (1093, 'Maple Route', 'RS', 1)");
            Comp("INSERT INTO CM12 (CM12_CODE, CM12_DESC, CM12_FACT) VALUES ('PU', 'Pickup', 1)");
            Comp("INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_SIZE, CM05_UOM) VALUES (8930, 1, 1, 2, 'YD')");
            Comp("INSERT INTO SM01 (SM01_DATE, SM01_ROUT, SM01_SEQU, SM01_CUST, SM01_SITE, SM01_SERV, SM01_QTY, SM01_ACTV) VALUES (@p0, 1093, 1, 8930, 1, 1, 1, 'PU')", day);
            Comp("INSERT INTO RM05 (RM05_DATE, RM05_ROUT, RM05_SEQ1, RM05_SEQ2, RM05_TIM1, RM05_TIM2, RM05_ODM1, RM05_ODM2, RM05_OUOM, RM05_FUEL) VALUES (@p0, 1093, 1, 99, @p1, @p2, 100, 140, 'MI', 20)", day, day.AddHours(7), day.AddHours(15));

            List<string> text = ReportCenterRun.Pdf(_fx, 7118, o => { });
            Assert.Contains("Maple Route", text);
            Assert.Contains("TN", text);
            Assert.DoesNotContain("LB", text);
        }

        /// <summary>On a workstation that writes dates day first, the report reads the range the user chose.</summary>
        [Fact]
        public void PaidInterestCharges_DayFirstWorkstation_ListsTheInterestPaidInTheRange()
        {
            Comp("INSERT INTO MT00 (MT00_CODE, MT00_DESC) VALUES ('LFEE', 'Late fee')");
            Comp("INSERT INTO CD02 (CD02_TYPE, CD02_CODE, CD02_DESC) VALUES ('A', 'BD', 'Bad debt')");
            Comp("INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (8931, 'Slow Payer')");
            Comp("INSERT INTO DM01 (DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE) VALUES (8931, 1, '0000089311', @p0)", new DateTime(2026, 3, 2));
            Comp("INSERT INTO DM05A (DM05A_LINK, DM05A_AMNT) SELECT DM01_ID, 80 FROM DM01 WHERE DM01_INVC = '0000089311'");
            Comp("INSERT INTO MT02 (MT02_REFR, MT02_CUST, MT02_CODE, MT02_AMNT) VALUES ('R0000089311', 8931, 'LFEE', 6.75)");
            Comp("INSERT INTO DM05Z (DM05Z_LINK, DM05Z_REFN, DM05Z_CODE, DM05Z_AMNT) SELECT DM01_ID, 'R0000089311', 'LFEE', 6.75 FROM DM01 WHERE DM01_INVC = '0000089311'");
            Comp("INSERT INTO DM01P (DM01P_LINK, DM01P_TYPE, DM01P_DATE, DM01P_AMNT) SELECT DM01_ID, 'P', @p0, 86.75 FROM DM01 WHERE DM01_INVC = '0000089311'", new DateTime(2026, 3, 14));
            // The workstation writes dates day first (15/03/2026).
            List<string> text = ReportCenterRun.OnWorkstation("en-GB", () => ReportCenterRun.Pdf(_fx, 7204, uc =>
            {
                JalreRa.ReportCenter.PaidInterestCharge.ucPaidInterestCharge options = (JalreRa.ReportCenter.PaidInterestCharge.ucPaidInterestCharge)uc;
                options.dtPaymentFrom.Value = new DateTime(2026, 3, 13);
                options.dtPaymentTo.Value = new DateTime(2026, 3, 15);
                options.cmbMiscTransCode.SelectedValue = "LFEE";
                options.cmbARAdjustCode.SelectedValue = "BD";
            }));
            Assert.Contains("0000089311", text);
            Assert.Contains("6.75", text);
        }

        [Fact]
        public void ProspectContractListing_OnADayFirstWorkstation_ListsTheContractsStartedInTheDates()
        {
            Comp("INSERT INTO CD34P (CD34P_CODE, CD34P_DESC, CD34P_ACTIVE) VALUES ('OB', 'Open Bid', 1)");
            Comp("INSERT INTO CONTPROSPECT (CONTPROSPECT_PROSPECT, CONTPROSPECT_NAME, CONTPROSPECT_ADD1, CONTPROSPECT_CITY, CONTPROSPECT_STAT, CONTPROSPECT_PZIP) VALUES (651, 'Day First Prospect', '5 Bid St', 'Leeds', 'WY', 'LS1')");
            Comp("INSERT INTO CONTSITE (CONTSITE_PROSPECT, CONTSITE_SITE, CONTSITE_NAME, CONTSITE_ADD1) VALUES (651, 1, 'Bid Yard', '5 Bid St')");
            Comp("INSERT INTO CONTH (CONTH_NUMB, CONTH_TYPE, CONTH_PROSPECT, CONTH_PROSSITE, CONTH_STATUS, CONTH_STARTDATE) VALUES ('C-651', 'N', 651, 1, 'OB', @p0)", new DateTime(2026, 6, 10));

            // The workstation writes 10 June 2026 as 10/06/2026, which read month first is 6 October.
            List<string> text = ReportCenterRun.OnWorkstation("en-GB", () => ReportCenterRun.Export(_fx, 7285, uc =>
            {
                JalreRa.ReportCenter.ProspectContractListing.ucProspectContractListing options = (JalreRa.ReportCenter.ProspectContractListing.ucProspectContractListing)uc;
                options.dtFrom.Value = new DateTime(2026, 6, 10);
                options.dtTo.Value = new DateTime(2026, 6, 11);
                foreach (System.Data.DataRowView status in (System.Data.DataView)options.dgvContractStatus.DataSource)
                    status["SELECTED"] = status["CD34P_CODE"].ToString() == "OB";
            }));

            Assert.NotNull(text);
            Assert.Contains("C-651", text);
        }

        /// <summary>On a workstation that writes dates day first, the inventory listing counts what was received by the date.</summary>
        [Fact]
        public void InventoryListing_DayFirstWorkstation_CountsThePartsReceivedByTheDate()
        {
            DateTime day = new DateTime(2026, 4, 30);
            Comp("INSERT INTO CD38 (CD38_CODE, CD38_DESC, CD38_NONINV) VALUES ('DFS', 'Day first stores', 0)");
            Comp("INSERT INTO PT01 (PT01_NUMBER, PT01_DESC, PT01_ACTIVE) VALUES ('DF-41', 'Cab air filter', 1)");
            Comp("INSERT INTO PT03 (PT03_PARTID, PT03_TYPE, PT03_DATE, PT03_QTY, PT03_COST, PT03_LOC) VALUES ('DF-41', 'R', @p0, 5, 4.00, 'DFS')", day.AddDays(-10));

            // The workstation writes 30 April 2026 as 30/04/2026.
            List<string> text = ReportCenterRun.OnWorkstation("en-GB", () => Export(() => new TxReport.ReportInventoryListing.Report_InventoryListing(
                "All", "All", "'DFS'", "Day first stores", false, day, false, "PartType", false)));
            Assert.Contains("DF-41", text);
            Assert.Contains("5.00", text);
        }

        /// <summary>On a workstation that writes dates day first, the inventory month end lists what was received in the dates.</summary>
        [Fact]
        public void InventoryMonthEnd_DayFirstWorkstation_ListsThePartsReceivedInTheDates()
        {
            DateTime day = new DateTime(2026, 4, 20);
            Comp("INSERT INTO CD38 (CD38_CODE, CD38_DESC, CD38_NONINV) VALUES ('DFM', 'Month end stores', 0)");
            Comp("INSERT INTO PT01 (PT01_NUMBER, PT01_DESC, PT01_ACTIVE) VALUES ('DF-42', 'Fuel filter', 1)");
            Comp("INSERT INTO PT03 (PT03_PARTID, PT03_TYPE, PT03_DATE, PT03_QTY, PT03_COST, PT03_LOC, PT03_PO) VALUES ('DF-42', 'R', @p0, 3, 20.00, 'DFM', 'PO-DF42')", day);

            // The workstation writes 5 April 2026 as 05/04/2026, which read month first is 4 May.
            List<string> text = ReportCenterRun.OnWorkstation("en-GB", () => Export(() => new TxReport.ReportInventoryMonthEnd.Report_InventoryMonthEnd(
                "'DFM'", "All", "All", new DateTime(2026, 4, 5), new DateTime(2026, 4, 30), false)));
            Assert.Contains("PO#:PO-DF42", text);
        }

        [Fact]
        public void Variance_OnACommaDecimalWorkstation_ListsTheConfirmedShortfallAboveTheMinimum()
        {
            DateTime today = DateTime.Today;
            Comp("INSERT INTO CD04 (CD04_CODE, CD04_DESC, CD04_TYPE, CD04_ACTIVE) VALUES ('TN', 'Tons', 1, 1)");
            Comp("INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (8251, 'Komma Kiosk')");
            Comp("INSERT INTO CP01 (CP01_CUST, CP01_CONFIRM) VALUES (8251, 1)");
            // Outbound ticket 82051, closed two weeks ago: four tons shipped, 3.5 confirmed received.
            Comp("INSERT INTO LF05H (LF05H_NUMB, LF05H_FCTY, LF05H_CUST, LF05H_INBOUND, LF05H_DTEI, LF05H_DTEO, LF05H_VOID, LF05H_CLOSED, LF05H_CASH, LF05H_SUOM) VALUES (82051, 'BTS', 8251, 0, @p0, @p0, 0, 1, 0, 'TN')", today.AddDays(-14));
            Comp("INSERT INTO LF05D (LF05D_LINK, LF05D_MATL, LF05D_BQTY, LF05D_BUOM, LF05D_TUOM, LF05D_CQTY, LF05D_CUOM) SELECT LF05H_ID, 'MSW', 4, 'TN', 'TN', 3.5, 'TN' FROM LF05H WHERE LF05H_NUMB = 82051");

            // The workstation writes a quarter ton as 0,25 and dates as dd.MM.yyyy.
            List<string> text = ReportCenterRun.OnWorkstation("de-DE", () => ReportCenterRun.Export(_fx, 7124, o =>
            {
                o.Find<DateTimePicker>("dtDateFrom").Value = today.AddDays(-20);
                o.Find<TxInterface.ComboBox>("cmbUOM").SelectedValue = "TN";
                o.Find<TxInterface.TxMaskedTextBox>("txtMinAmnt").UnMaskedText = 0.25m.ToString(CultureInfo.CurrentCulture);
            }));

            Assert.NotNull(text);
            Assert.Contains("Komma Kiosk", text);
        }
    }
}
