/*
 * Exports three reports to PDF against tables that each test creates and fills, then reads the
 * drawn text back to check which rows each report chose. The class shares one SqlServerFixture,
 * whose Company and Data properties reach the company and data databases. Execute sends
 * parameterized SQL to either one, naming the values @p0, @p1 and so on in order. PdfStrings pulls
 * the literal strings shown by Tj operators out of the file, so the assertions work on whole drawn
 * strings rather than page layout.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using TxReport.ReportMarketRateList;
using Xunit;

namespace TxReport.Tests
{
    /// <summary>
    /// Runs reports as the Report Center does: the Report_ class runs its own SQL on rows the test
    /// inserts, and the report is exported to PDF.
    /// </summary>
    public class ReportExportTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture _fx;

        public ReportExportTests(SqlServerFixture fx)
        {
            _fx = fx;
        }

        private void Execute(string sql, params object[] values)
        {
            // Without a database argument, statements go to the company database the fixture set
            // in User.
            Execute(_fx.Company, sql, values);
        }

        private void Execute(MelveZo.Database db, string sql, params object[] values)
        {
            using (SqlConnection conn = db.GetConnection())
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                // Values bind by position: the i-th value becomes @pi, so the SQL must use @p0,
                // @p1 and so on in that order. AddWithValue infers each SQL type from the .NET
                // value.
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>The text strings drawn on the PDF's pages.</summary>
        private static List<string> PdfStrings(string file)
        {
            // Code page 28591 (ISO-8859-1) maps each byte to the character of the same value, so
            // every byte of the PDF, binary streams included, decodes one-to-one.
            string pdf = Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(file));
            List<string> list = new List<string>();
            // Matches a parenthesized PDF string literal followed by the Tj operator, allowing
            // backslash escapes inside it. The replace then drops each escaping backslash, so a
            // drawn \( reads as (. Only literal strings shown with Tj are collected.
            foreach (Match m in Regex.Matches(pdf, @"\(((?:\\.|[^\\)])*)\) Tj"))
                list.Add(Regex.Replace(m.Groups[1].Value, @"\\(.)", "$1"));
            return list;
        }

        [Fact]
        public void MarketRateList_CurrentRatesOnly_ExportsLatestRateInEffect()
        {
            // These tables live in the company database shared by the class, so no other test here
            // may create the same names.
            Execute("CREATE TABLE MR01H (MR01H_ID int, MR01H_NAME varchar(40))");
            Execute("CREATE TABLE MR01D (MR01D_ID int, MR01D_LINK int, MR01D_MATL varchar(10), MR01D_UOM varchar(4), MR01D_EFFD datetime, MR01D_RATE decimal(10,2))");
            Execute("CREATE TABLE LM04 (LM04_CODE varchar(10), LM04_DESC varchar(40))");
            Execute("INSERT INTO MR01H (MR01H_ID, MR01H_NAME) VALUES (@p0, @p1)", 1, "North Market");
            Execute("INSERT INTO LM04 (LM04_CODE, LM04_DESC) VALUES (@p0, @p1)", "GL", "Garbage Load");
            // an old rate, the rate in effect and a future rate of one material and unit
            Execute("INSERT INTO MR01D VALUES (@p0, 1, 'GL', 'TON', @p1, 40.00)", 7101, DateTime.Today.AddDays(-30));
            // Dates are relative to today: 7101 is older than 7102, 7102 is already in effect, and
            // 7103 starts in the future. The assertions expect only 7102 on the report.
            Execute("INSERT INTO MR01D VALUES (@p0, 1, 'GL', 'TON', @p1, 45.00)", 7102, DateTime.Today.AddDays(-5));
            Execute("INSERT INTO MR01D VALUES (@p0, 1, 'GL', 'TON', @p1, 50.00)", 7103, DateTime.Today.AddDays(10));

            string file = Path.Combine(_fx.DataFolder, "marketrates.pdf");
            // ExportReportToDiskPDF must return true. The file goes into the fixture's temp
            // folder, which Dispose deletes.
            Assert.True(new Report_MarketRateList(-1, false, false).ExportReportToDiskPDF(file));

            List<string> text = PdfStrings(file);
            // The title is searched for in all strings joined by |, so it may be drawn inside a
            // longer string. Every other value must match a whole drawn string.
            Assert.Contains("Current Rates Only", string.Join("|", text));
            Assert.Contains("7102", text);
            Assert.Contains("North Market", text);
            Assert.Contains("Garbage Load", text);
            Assert.DoesNotContain("7101", text);
            Assert.DoesNotContain("7103", text);
        }

        [Fact]
        public void AssetTransferStatus_Containers_ExportsCurrentTransfers()
        {
            Execute("CREATE TABLE CI01 (CI01_UNIT varchar(10), CI01_SIZE decimal(10,2), CI01_UOM varchar(4), CI01_TYPE varchar(4))");
            Execute("CREATE TABLE CD16 (CD16_CODE varchar(4), CD16_DESC varchar(30))");
            Execute(_fx.Data, "CREATE TABLE AT01 (AT01_VID int, AT01_CID varchar(10), AT01_COMP varchar(4), AT01_STARTDATE datetime, AT01_ENDDATE datetime)");
            // SY03 is created by the fixture in the shared data database, so rows added here stay
            // for the other tests; their codes differ, 02 here and RT in the statement test.
            Execute(_fx.Data, "INSERT INTO SY03 (SY03_CODE, SY03_NAME) VALUES (@p0, @p1)", "02", "Second Yard");
            Execute("INSERT INTO CD16 VALUES (@p0, @p1)", "RO", "Roll Off");
            foreach (string unit in new[] { "C100", "C200", "C300" })
                Execute("INSERT INTO CI01 VALUES (@p0, 20, 'YD', 'RO')", unit);
            // C100 is at company 02 now; C200's transfer has ended; C300 is not asked for
            Execute(_fx.Data, "INSERT INTO AT01 (AT01_CID, AT01_COMP, AT01_STARTDATE) VALUES (@p0, @p1, @p2)", "C100", "02", DateTime.Today.AddDays(-7));
            Execute(_fx.Data, "INSERT INTO AT01 (AT01_CID, AT01_COMP, AT01_STARTDATE, AT01_ENDDATE) VALUES (@p0, @p1, @p2, @p3)", "C200", "02", DateTime.Today.AddDays(-20), DateTime.Today.AddDays(-10));
            Execute(_fx.Data, "INSERT INTO AT01 (AT01_CID, AT01_COMP, AT01_STARTDATE) VALUES (@p0, @p1, @p2)", "C300", "02", DateTime.Today.AddDays(-7));

            string file = Path.Combine(_fx.DataFolder, "assettransfer.pdf");
            // The units are passed as a ready-quoted SQL list. C300 also has a current transfer,
            // so its absence shows that the list filters the rows.
            Assert.True(new TxReport.ReportAssetTransferStatus.Report_AssetTransferStatus(false, "'C100','C200'").ExportReportToDiskPDF(file));

            List<string> text = PdfStrings(file);
            Assert.Contains("C100", text);
            Assert.Contains("02 - Second Yard", text);
            Assert.Contains("No transfer history", text);
            // StartsWith rather than equality, so C300 is ruled out even when it is drawn with
            // text after it.
            Assert.DoesNotContain(text, t => t.StartsWith("C300"));
        }

        [Fact]
        public void CustomerStatement_AccountsOver30Days_ListsOpenInvoicesAsOfStatementDate()
        {
            Execute("CREATE TABLE CM03 (CM03_CUST int, CM03_NAME varchar(40), CM03_ADD1 varchar(40), CM03_ADD2 varchar(40), CM03_CITY varchar(30), CM03_STAT varchar(4), CM03_PZIP varchar(10), CM03_CUSTTYPE varchar(4), CM03_ALPH varchar(10), CM03_CDTE datetime, CM03_SUSDATE datetime)");
            Execute("CREATE TABLE CM04 (CM04_CUST int, CM04_SITE int, CM04_NAME varchar(40), CM04_EDTE datetime, CM04_SUSDATE datetime)");
            Execute("CREATE TABLE DM01 (DM01_ID int, DM01_CUST int, DM01_SITE int, DM01_SSIT int, DM01_INVC varchar(13), DM01_DATE datetime, DM01_AMOUNT decimal(18,2))");
            Execute("CREATE TABLE DM01P (DM01P_LINK int, DM01P_TYPE char(1), DM01P_AMNT decimal(18,2), DM01P_DATE datetime)");
            Execute(_fx.Data, "INSERT INTO SY03 (SY03_CODE, SY03_NAME) VALUES (@p0, @p1)", "RT", "Report Test Hauling");
            Execute("INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_CUSTTYPE) VALUES (101, 'Alder Bakery', 'C'), (102, 'Birch Cafe', 'C'), (103, 'Cedar Homes', 'R')");
            // A fixed statement date instead of today, so every invoice and payment date is a
            // fixed offset from it.
            DateTime d = new DateTime(2026, 6, 30);
            // User is static, so this value stays set for tests that run after this one.
            MelveZo.User.sCompanyType = "101";
            // 5001 half paid, 5002 paid only after the statement date, 5003 paid off, 5006 billed later;
            // Birch Cafe owes nothing over 30 days, Cedar Homes is of a type not asked for
            object[][] invoices = {
                new object[] { 1, 101, "0000005001", d.AddDays(-45), 200m }, new object[] { 2, 101, "0000005002", d.AddDays(-5), 80m },
                new object[] { 3, 101, "0000005003", d.AddDays(-70), 60m }, new object[] { 6, 101, "0000005006", d.AddDays(3), 40m },
                new object[] { 4, 102, "0000005004", d.AddDays(-10), 120m }, new object[] { 5, 103, "0000005005", d.AddDays(-100), 90m } };
            // Each row supplies @p0 DM01_ID, @p1 customer, @p2 invoice number, @p3 date and @p4
            // amount; both site columns are 0.
            foreach (object[] i in invoices)
                Execute("INSERT INTO DM01 VALUES (@p0, @p1, 0, 0, @p2, @p3, @p4)", i);
            // Payments link by DM01_ID. Invoice 1 (200) has 50 paid before the statement date,
            // leaving 150. Invoice 2 (80) is paid in full but two days after that date, so it is
            // still open on it. Invoice 3 (60) was paid in full before it.
            Execute("INSERT INTO DM01P VALUES (1, 'P', 50, @p0), (2, 'P', 80, @p1), (3, 'P', 60, @p2)", d.AddDays(-10), d.AddDays(2), d.AddDays(-40));

            string file = Path.Combine(_fx.DataFolder, "statement.pdf");
            // Only customer 101 should be listed: 102's only invoice is 10 days old, and 103's
            // type R lies outside the ('C' ) type list passed here.
            Assert.True(new TxReport.ReportCustomerStatement.Report_CustStatement(d, true, 30, 100, 199, true, false, false, false,
                "('C' )", null, true, true, "0.00", new string[0], new string[0]).ExportReportToDiskPDF(file));

            List<string> text = PdfStrings(file);
            Assert.Contains("0000005001", text);
            Assert.Contains("0000005002", text);
            Assert.Contains("Alder Bakery", text);
            // 5003 is paid off, 5006 is dated after the statement date, 5004 is only 10 days old,
            // and 5005 belongs to the customer whose type is not selected.
            foreach (string invoice in new[] { "0000005003", "0000005004", "0000005005", "0000005006" })
                Assert.DoesNotContain(invoice, text);
        }
    }
}
