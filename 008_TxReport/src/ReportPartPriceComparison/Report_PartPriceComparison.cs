/*
 * Builds the part price comparison report. The constructor sets up the Crystal report, its dataset
 * and its file name, and keeps the part selection. CustomizeReport then fills the Company, User
 * and SelectedParts parameters and loads the data with one SQL query. The query starts from the
 * PT01 parts, either all of them or those listed in the selection, which BuildPartList turns into
 * an IN list. It adds each part's latest receipts, the vendor data and a quantity-weighted average
 * receipt cost.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using TxObjects;
using TxReport.ReportBase;
using MelveZo;

namespace TxReport.ReportPartPriceComparison
{
    public class Report_PartPriceComparison : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// Raw selection text, parsed only when _all is false.
        /// </summary>
        private string _selectedParts;
        private bool _all;
        public Report_PartPriceComparison(string strSelected, bool bAll)
        {
            CrystalReport = new CrystalReport_PartPriceComparison();
            ReportDataSet = new DataSet_PartPriceComparison();
            ReportFileName = "CrystalReport_PartPriceComparison.rpt";
            bDefaultReport = CustReport.bDefault_ReportPartPriceComparison;
            TopMargin = 500;
            _selectedParts = strSelected;
            _all = bAll;
        }
        public override Boolean CustomizeReport()
        {
            // The User parameter is the user id followed by today's short date and the current
            // short time, formatted in the current culture.
            var user = User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
            var selected = _all ? "All Parts" : "Selected Parts";
            SetDiscreteParameterValue("Company", new TxCompany(true).Name.Trim());
            SetDiscreteParameterValue("User", user);
            SetDiscreteParameterValue("SelectedParts", selected);
            
            //get the selected parts, or all parts
            var query = "";

            query = "SELECT PT01_NUMBER, PT01_DESC, PT03_DATE, PT03_COST, PT03_QTY, VE01_ID, VE01_NAME, VE02_PARTNUM, AVERAGE, " +
              "CAST(PT01_ACTIVE AS VARCHAR(1))AS PT01_ACTIVE " +
            "FROM ";
            if (_all)
            {
                query += "PT01 ";
            }
            else
            {
                // The filtered subquery is aliased PT01, so the joins below refer to PT01_NUMBER
                // the same way in both branches.
                query += "(SELECT * FROM PT01 WHERE PT01_NUMBER IN (" + BuildPartList(_selectedParts) + "))PT01 ";
            }
            // For each part and vendor part pair, this finds the latest date of a receipt (type
            // 'R' with a quantity that is not negative). It then keeps the highest PT03_ID on that
            // date, so several receipts on the same day give one row. NULL vendor part ids match
            // as 0. AV averages all type 'R' rows per part and vendor as SUM(cost*qty)/SUM(qty),
            // and divides by 1 when the quantity sum is 0. For example, receipts of 2 at 10 and 3
            // at 20 give 80/5 = 16.
            query +="LEFT OUTER JOIN (SELECT PT03.*, VID, PID FROM (SELECT PID, VID, MAXDATE, MAX(PT03_ID) AS MID FROM\r\n" +
                    "                    (SELECT PT03_PARTID AS PID, PT03_VENDPARTID AS VID, MAX(PT03_DATE) AS MAXDATE FROM PT03 WHERE PT03_TYPE='R' and PT03_QTY>=0\r\n" +
                    "                    GROUP BY PT03_PARTID, PT03_VENDPARTID)P\r\n" +
                    "                    LEFT JOIN  PT03 ON PT03_PARTID = PID AND ISNULL(PT03_VENDPARTID,0) = ISNULL(VID,0) AND PT03_DATE = MAXDATE and PT03_QTY>=0 and PT03_TYPE='R' \r\n" +
                    "                    GROUP BY PID, VID, MAXDATE)PP LEFT OUTER JOIN PT03 ON PT03_ID = MID )PT03 ON PT01_NUMBER = PT03_PARTID\r\n" +
                    "                    LEFT OUTER JOIN VE02 ON VE02_INVPARTID = PID AND VE02_ID = VID \r\n" +
                    "                    LEFT OUTER JOIN VE01 ON VE02_VEND = VE01_CODE\r\n" +
                    "                    LEFT OUTER JOIN (SELECT PT03_PARTID AS PARTID, VE02_VEND AS VEND, SUM(ISNULL(PT03_COST*PT03_QTY,0.00))/(CASE WHEN SUM(PT03_QTY) = 0 THEN 1 ELSE SUM(ISNULL(PT03_QTY,0.00)) END) AS AVERAGE FROM PT03\r\n" +
                    "                    LEFT OUTER JOIN VE02 ON VE02_INVPARTID = PT03_PARTID AND VE02_ID = PT03_VENDPARTID \r\n" +
                    "                    WHERE PT03_TYPE ='R' GROUP BY PT03_PARTID, VE02_VEND)AV ON PARTID = PT03_PARTID AND ISNULL(VEND,'') = ISNULL(VE02_VEND,'') ";
                      
            // Replaces the empty dataset created in the constructor with the query result.
            ReportDataSet = dbCompany.GetDataSet(query, "PT01");
            return true;
        }

        /// <summary>
        /// Splits comma-separated part numbers into IN list items. Quoted tokens keep their text,
        /// with '' read as one quote. Bare tokens that parse as invariant decimals stay unquoted,
        /// and the rest are quoted with their quotes doubled. For example, 'A''B', 12, X Y gives
        /// 'A''B',12,'X Y'. Null or empty input gives an empty string.
        /// </summary>
        private static string BuildPartList(string list)
        {
            var items = new List<string>();
            var text = list ?? "";
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (char.IsWhiteSpace(c) || c == ',')
                {
                    i++;
                    continue;
                }
                var sb = new StringBuilder();
                if (c == '\'')
                {
                    i++;
                    while (true)
                    {
                        // An opening quote with no closing one rejects the whole list.
                        if (i >= text.Length)
                            throw new ArgumentException("Unterminated part number in list.");
                        if (text[i] == '\'')
                        {
                            // A doubled quote is a literal quote, not the end of the token.
                            if (i + 1 < text.Length && text[i + 1] == '\'')
                            {
                                sb.Append('\'');
                                i += 2;
                                continue;
                            }
                            i++;
                            break;
                        }
                        sb.Append(text[i]);
                        i++;
                    }
                    items.Add("'" + sb.ToString().Replace("'", "''") + "'");
                }
                else
                {
                    // A bare token runs to the next comma, so inner spaces stay in it and only its
                    // ends are trimmed.
                    while (i < text.Length && text[i] != ',')
                    {
                        sb.Append(text[i]);
                        i++;
                    }
                    var token = sb.ToString().Trim();
                    decimal number;
                    // Only a sign and a decimal point are allowed, so 12 and -1.5 stay bare while
                    // 1e3 or 12A get quoted.
                    if (decimal.TryParse(token, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
                        items.Add(token);
                    else
                        items.Add("'" + token.Replace("'", "''") + "'");
                }
            }
            return string.Join(",", items);
        }

    }
}
