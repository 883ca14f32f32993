/*
 * Builds a paid-interest-charges report. The constructor points the base report at its Crystal
 * object, typed data set and .rpt file, and stores a date range plus codes and descriptions.
 * CustomizeReport later turns those values into report parameters and a SQL query, and the query's
 * result replaces the report's data set. The codes filter the query, while the descriptions reach
 * the report only as parameter text.
 */
using System;
using System.Data;
using System.Globalization;
using TxObjects;
using TxReport.ReportBase;
using MelveZo;

namespace TxReport.ReportPaidInterestCharges
{
    public class Report_PaidInterestCharges : TxReport.ReportBase.TxReport
    {
        DateTime _dtFrom;
        DateTime _dtTo;

        /// <summary>
        /// _MiscCode must equal mt02_code. Type 'A' rows in dm01p whose dm01p_adjr equals _AdjCode
        /// are left out of each invoice balance.
        /// </summary>
        string _MiscCode;
        string _MiscDesc;
        string _AdjCode;
        string _AdjDesc;
        /// <summary>
        /// None of the arguments are checked here. A null code becomes an empty string only when
        /// the query text is built.
        /// </summary>
        public Report_PaidInterestCharges(DateTime dtFrom, DateTime dtTo, string MiscCode, string MiscDesc, string AdjCode, string AdjDesc)
        {
            CrystalReport = new CrystalReport_PaidInterestCharges();
            ReportDataSet = new Dataset_PaidInterestCharges();
            ReportFileName = "CrystalReport_PaidInterestCharges.rpt";
            bDefaultReport = TxReport.ReportBase.CustReport.bDefault_ReportPaidInterestCharges;

            TopMargin = 500;

            _dtFrom = dtFrom;
            _dtTo = dtTo;

            _MiscCode = MiscCode;
            _MiscDesc = MiscDesc;
            _AdjCode = AdjCode;
            _AdjDesc = AdjDesc;
        }

        public override bool CustomizeReport()
        {
            bool showSite = true;

            // ShowSite is false only when the company type starts with "01". sCompanyType needs at
            // least two characters, or Substring throws.
            if (User.sCompanyType.Substring(0, 2) == "01")
            {
                showSite = false;
            }

            SetDiscreteParameterValue("DateFrom", _dtFrom);
            SetDiscreteParameterValue("DateTo", _dtTo);
            SetDiscreteParameterValue("MiscDesc", _MiscDesc);
            SetDiscreteParameterValue("AdjDesc", _AdjDesc);
            SetDiscreteParameterValue("CompanyName", new TxCompany(true).Name.Trim());
            SetDiscreteParameterValue("LoginUser", User.strUserId);
            SetDiscreteParameterValue("ShowSite", showSite);

            // Both dates go in as yyyyMMdd text, which SQL Server reads the same under any date
            // format setting. A time part on either date is dropped, so the range
            // covers whole days.
            string sql = "declare @startdate smalldatetime, @enddate smalldatetime " +
         "set @startdate='" + _dtFrom.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "' set @enddate='" + _dtTo.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "' " +
          "select isnull(mt02_cust, 0) as mt02_cust, 0 as mt02_site, dm01Total.dm01_invc, sum(mt02_amnt) as mt02_amnt from mt02 left outer join dm05z on dm05z_refn=mt02_refr left outer join ( " +
            "SELECT     I.DM01_ID, I.DM01_CUST, I.DM01_SITE, I.DM01_INVC, I.DM01_DATE, ISNULL(ISNULL(A.A_TOTAL, 0.00) + ISNULL(B.B_TOTAL, 0.00) " +
            " + ISNULL(FT.FT_TOTAL, 0.00) + ISNULL(L.L_TOTAL, 0.00) + ISNULL(Z.Z_TOTAL, 0.00) + ISNULL(P.P_TOTALA, 0.00) - ISNULL(Q.P_TOTALP, 0.00), 0.00) " +
            " AS INVTOTAL " +
            " FROM         dbo.dm01 I " +
            " LEFT OUTER JOIN (SELECT     DM05A_LINK, SUM(DM05A_AMNT) AS A_TOTAL FROM          dm05a GROUP BY DM05A_LINK) A ON I.DM01_ID = A.DM05A_LINK " +
            " LEFT OUTER JOIN (SELECT     DM05B_LINK, SUM(DM05B_AMNT) AS B_TOTAL FROM          dm05b GROUP BY DM05B_LINK) B ON I.DM01_ID = B.DM05B_LINK " +
            " LEFT OUTER JOIN (SELECT     DM05FT_LINK, SUM(DM05FT_AMNT) AS FT_TOTAL FROM          dm05ft GROUP BY DM05FT_LINK) FT ON I.DM01_ID = FT.DM05FT_LINK " +
            " LEFT OUTER JOIN (SELECT     DM05L_LINK, SUM(DM05L_AMNT) AS L_TOTAL FROM          dm05l GROUP BY DM05L_LINK) L ON I.DM01_ID = L.DM05L_LINK " +
            " LEFT OUTER JOIN (SELECT     DM05Z_LINK, SUM(DM05Z_AMNT) AS Z_TOTAL FROM          dm05z GROUP BY DM05Z_LINK) Z ON I.DM01_ID = Z.DM05Z_LINK " +
            " LEFT OUTER JOIN (SELECT     DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALA FROM          dm01p WHERE      DM01P_TYPE = 'A' and dm01p_adjr!='" + (_AdjCode ?? string.Empty).Replace("'", "''") + "' " +
            " GROUP BY DM01P_LINK) P ON I.DM01_ID = P.DM01P_LINK " +
            " LEFT OUTER JOIN (SELECT     DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALP FROM          dm01p WHERE      DM01P_TYPE = 'P' and dm01p_date <= @enddate" +
            "  GROUP BY DM01P_LINK) Q ON I.DM01_ID = Q.DM01P_LINK " +
            ") Dm01Total on dm01_id=dm05z_link inner join " +
            "(select distinct dm01p_link from dm01p where DM01P_TYPE = 'P' and dm01p_date>= @startdate and dm01p_date<=@enddate) " +
            "pp on dm01_id=pp.dm01p_link " +
            " where mt02_code='" + (_MiscCode ?? string.Empty).Replace("'", "''") + "'and dm01Total.invtotal < =0 " +
            "group by mt02_cust, dm01_invc";
            // Single quotes in each code are doubled so it stays one SQL literal. mt02 amounts are
            // summed per customer and invoice, with a null customer shown as 0 and site fixed at
            // 0. Each invoice's balance is its dm05a, dm05b, dm05ft, dm05l and dm05z amounts, plus
            // kept type 'A' rows, minus type 'P' rows dated up to the end date. Only invoices with
            // a balance of 0 or less and a type 'P' row inside the range are kept. For example,
            // 100 charged, 10 adjusted and 110 paid gives 0, so the invoice is listed.
            DataSet ds = dbCompany.GetDataSet(sql, "mt02");
            ReportDataSet = ds;
            // Returns true on every path that completes, and the report binds to the mt02 table
            // just fetched.
            return true;
        }
    }
}
