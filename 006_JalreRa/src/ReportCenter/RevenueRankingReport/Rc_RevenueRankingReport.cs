/*
 * Builds the revenue ranking report for the date range chosen in the parent control. One SQL batch
 * totals service, period, disposal and misc amounts per customer from DM01 rows and DM05C ticket
 * rows in the range, adds the four into REVENUE, and joins the customer's name, address, phone,
 * type and sales rep descriptions. The data set, the dates, both grouping checkboxes and the
 * per-group limit are handed to the report object stored in CurrentReport.
 */
using System;
using System.Data;
using System.Globalization;
namespace JalreRa.ReportCenter.RevenueRankingReport{
	/// <summary>
	/// Summary description for RC_RevenueRankingReport.
	/// </summary>
	public class RC_RevenueRankingReport : JalreRa.ReportCenter.Common.ReportBase{
		public ucRevenueRankingReport ucParent;  
		public RC_RevenueRankingReport(ucRevenueRankingReport Parent){
			this.ucParent = Parent;
		}
		public override bool BuildPrintReport(){

            if (MelveZo.User.bDisplayPricing == false)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("You don't have right to run this report!", "Revenue Ranking Report");
                return false;
            }

            // Dates are written as yyyyMMdd with the invariant culture so SQL Server reads them
            // the same under any regional settings; both ends of the range are inclusive.
            string strsql = "declare @startdate smalldatetime, @enddate smalldatetime " +
                "set @startdate = '" + ucParent.dtFromDate.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "' set @enddate = '" + ucParent.dtToDate.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "'  ";
            // Each DM05 table is summed per link in its own subquery before joining, so a DM01 row
            // meets at most one total per table instead of multiplying rows, and IsNull turns
            // unmatched totals into 0. DM05Z rows whose reference starts with ~~ are left out. The
            // UNION ALL branch adds DM05C amounts by ticket date, sent to disposal for type L and
            // misc for type Z, with the customer taken from the joined LF05H row.
            strsql = strsql +
                "SELECT DM01.*, SERVICE + PERIOD + DISPOSAL + MISC AS REVENUE, CM03_NAME, RTRIM(IsNull(CM03_ADD1, '')) " + 
                "+ ', ' + RTRIM(IsNull(CM03_CITY, '')) + ', ' + IsNull(CM03_STAT,'') AS ADDRESS, CM03_PHON, CM03_CUSTTYPE, CD11_DESC, CM03_SREP, CD07_DESC " + 
                "FROM (SELECT DM01_CUST, SUM(IsNull(TOTALA,0)) AS SERVICE, SUM(IsNull(TOTALB,0)) AS PERIOD, " +
                "SUM(IsNull(TOTALL,0)) AS DISPOSAL, SUM(IsNull(TOTALZ,0)) AS MISC " + 
                "FROM (SELECT DM01_CUST, TOTALA, TOTALB, TOTALL, TOTALZ " + 
                "from DM01 " +
                "LEFT OUTER JOIN " + 
                "(SELECT DM05A_LINK, SUM(DM05A_AMNT) AS TOTALA FROM DM05A GROUP BY DM05A_LINK)DM05A " + 
                "ON DM01_ID = DM05A_LINK " + 
                "LEFT OUTER JOIN " + 
                "(SELECT DM05B_LINK, SUM(DM05B_AMNT) AS TOTALB FROM DM05B GROUP BY DM05B_LINK)DM05B " + 
                "ON DM01_ID = DM05B_LINK " + 
                "LEFT OUTER JOIN " + 
                "(SELECT DM05L_LINK, SUM(DM05L_AMNT) AS TOTALL FROM DM05L GROUP BY DM05L_LINK)DM05L " + 
                "ON DM01_ID = DM05L_LINK " + 
                "LEFT OUTER JOIN " + 
                "(SELECT DM05Z_LINK, SUM(DM05Z_AMNT) AS TOTALZ FROM DM05Z WHERE DM05Z_REFN not like '~~%' GROUP BY DM05Z_LINK)DM05Z " + 
                "ON DM01_ID = DM05Z_LINK " +
                " WHERE DM01_DATE >= @startdate AND DM01_DATE <= @enddate " + 
                "\r\n                union all\r\n\t\t\r\n\t\t        select LF05H_CUST as DM01_CUST, 0 as TOTALA, 0 as TOTALB, case when DM05C_RECTYPE = 'L' then DM05C_AMNT else 0 end as TOTALL, case when DM05C_RECTYPE = 'Z' then DM05C_AMNT else 0 end as TOTALZ\r\n\t\t        from DM05C\r\n\t\t        LEFT OUTER JOIN LF05H on DM05C_TICKID = LF05H_ID\r\n\t\t        where DM05C_TDTE between @startdate and @enddate\r\n\t\t        " + 
                ") DD\r\n\t\t        " +
                "GROUP BY DM01_CUST ) DM01 LEFT OUTER JOIN CM03 ON DM01_CUST = CM03_CUST " +
                "LEFT OUTER JOIN CD11 ON CM03_CUSTTYPE = CD11_CODE " +
                "LEFT OUTER JOIN CD07 ON CM03_SREP = CD07_CODE";

            DataSet ds = _m_dbCompany.GetDataSet (strsql, "DM01", 3600);
            // The field's Leave handler turns empty or 0 into 1, and its mask allows at most six
            // integer digits.
            int MaxSkipVal = Convert.ToInt32(ucParent.txtMaxNumToPrint.Text);
            CurrentReport = new TxReport.ReportRevenueRanking.Report_RevenueRanking (ds, ucParent.dtFromDate.Value, ucParent.dtToDate.Value, ucParent.chkSalesReps.Checked , ucParent.chkCustomerType.Checked , MaxSkipVal);
            return true;
        }
	}
}
