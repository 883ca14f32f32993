/*
 * Builds a paid-tax Crystal report for a date range. The constructor picks the report, its file
 * name and its margin and stores the bounds. CustomizeReport then passes the report parameters and
 * runs one SQL query. The query combines invoice payments with tax lines and DM03 receipts with
 * ticket tax lines. Its result replaces ReportDataSet.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using TxReport.ReportBase;
using TxObjects;
using TxReport;
using MelveZo;

namespace TxReport.ReportPaidTax
{
    /// <summary>
    /// Only the dates vary per instance; everything else is fixed in the constructor.
    /// </summary>
    public class Report_PaidTax : TxReport.ReportBase.TxReport
    {       
        /// <summary>
        /// Inclusive bounds, used both as report parameters and as SQL dates. The SQL gets only the
        /// yyyyMMdd date part, so the time of day is dropped.
        /// </summary>
        private DateTime _dtFrom;
        private DateTime _dtTo;
       
        public Report_PaidTax(DateTime dtFrom, DateTime dtTo)
        {
            // The typed Dataset_PaidTax set here is later replaced by the untyped DataSet that
            // CustomizeReport loads.
            CrystalReport = new CrystalReport_PaidTax();
            ReportDataSet = new Dataset_PaidTax();

           
            ReportFileName = "CrystalReport_PaidTax.rpt";           
            bDefaultReport = CustReport.bDefault_ReportPaidTax;
            TopMargin = 500;

            _dtFrom = dtFrom;
            _dtTo = dtTo;

        }

        public override bool CustomizeReport()
        {
            bool bShowSite = true;
            // Substring(0, 2) throws if sCompanyType has fewer than two characters. A type
            // starting with "01" hides the site column.
            if (User.sCompanyType.Substring(0, 2) == "01") bShowSite = false;
            SetDiscreteParameterValue("DateFrom", _dtFrom);
            SetDiscreteParameterValue("DateTo", _dtTo);
            SetDiscreteParameterValue("CompanyName", (new TxCompany(true)).Name.Trim());
            SetDiscreteParameterValue("LoginUser", User.strUserId);
            SetDiscreteParameterValue("ShowSite", bShowSite);

            string cText = "";

            // The first branch sums type 'P' payments per link, reason and reference. It adds type
            // 'A' rows whose reference starts with OAAPPL with their sign flipped, so sums of 100
            // and 30 give rows of 100 and -30. Invoices with numbers longer than ten characters
            // are grouped under DM01_ORIGINVID. The second branch takes DM03 rows whose reference
            // matches '*T*%'. Characters 4-5 are matched to LF05H_FCTY and the text from character
            // 7 on is cast to int for LF05H_NUMB, so "*T*AB/123" gives AB and 123. A non-numeric
            // tail makes the cast fail. The outer WHERE drops rows whose payment or tax total is
            // zero.
            cText = "declare @startdate smalldatetime, @enddate smalldatetime "
                    + "set @startdate='" + _dtFrom.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "' "
                    + "set @enddate='" + _dtTo.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "' "
                    + "SELECT * FROM (SELECT I.DM01_CUST, I.DM01_SITE, CM03_NAME, I.DM01_INVC, I.DM01_DATE, Q.P_TOTALP AS TOTALPAY, Q.DM01P_ADJR+CD02_TYPE as DM01P_ADJR, " + Environment.NewLine
                    + @"			 CD02_DESC, 0 AS TOTALADJ, ISNULL(DM01AMOUNT, 0.00) AS INVTOTAL, FT.FT_TOTAL AS TAXTOTAL, DM01P_REFN, DM05FT_CODE AS CODE, CM20_DESC, FT.DM05FT_QTY, CM20_TYPE, CM20_UOM
			 FROM 
                (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALP, DM01P_ADJR, DM01P_TYPE, DM01P_REFN FROM dm01p 
		     	WHERE DM01P_TYPE = 'P' and  dm01p_date>= @startdate and dm01p_date<= @enddate 
			    GROUP BY DM01P_LINK, DM01P_ADJR, DM01P_TYPE, DM01P_REFN
			    UNION ALL
			    SELECT DM01P_LINK, SUM(DM01P_AMNT) * (-1) AS P_TOTALP, DM01P_ADJR, DM01P_TYPE, DM01P_REFN FROM dm01p  
		   	    WHERE DM01P_TYPE = 'A'   and substring(UPPER(DM01P_REFN),1,6) = 'OAAPPL' and   dm01p_date>= @startdate and dm01p_date<= @enddate 
			    GROUP BY DM01P_LINK, DM01P_ADJR, DM01P_TYPE, DM01P_REFN ) Q 
                INNER JOIN dm01 I ON I.DM01_ID = Q.DM01P_LINK   
                -- take into consideration credit memo invoices
				LEFT OUTER JOIN (SELECT CASE WHEN LEN(DM01_INVC) > 10 THEN DM01_ORIGINVID ELSE DM01_ID END AS DM01ID, SUM(DM01_AMOUNT) AS DM01AMOUNT FROM  dm01 
				GROUP BY CASE WHEN LEN(DM01_INVC) > 10 THEN DM01_ORIGINVID ELSE DM01_ID END)DM01AMNT ON DM01_ID = DM01ID
	            LEFT OUTER JOIN CM03 ON CM03_CUST = I.DM01_CUST 
			    INNER JOIN (SELECT CASE WHEN len(DM01_INVC) > 10 THEN DM01_ORIGINVID ELSE DM05FT_LINK END AS DM05FT_LINK, DM05FT_CODE, SUM(DM05FT_AMNT) AS FT_TOTAL, sum(DM05FT_QTY) as dm05ft_qty 
                        FROM  dm05ft 
                        LEFT OUTER JOIN DM01 ON DM05FT_LINK = DM01_ID
                        GROUP BY CASE WHEN len(DM01_INVC) > 10 THEN DM01_ORIGINVID ELSE DM05FT_LINK END, DM05FT_CODE) FT ON I.DM01_ID = FT.DM05FT_LINK 
            LEFT OUTER JOIN CD02 ON Q.DM01P_ADJR = CD02_CODE and Q.DM01P_TYPE = CD02_TYPE 
			LEFT OUTER JOIN CM20 ON DM05FT_CODE = CM20_CODE
            UNION ALL 	
             SELECT LF05H_CUST, 0, CM03_NAME, Q.DM03_REFN, CASE WHEN LF05H_INBOUND = 1 THEN CONVERT(VARCHAR(10),LF05H_DTEI,101) ELSE CONVERT(VARCHAR(10),LF05H_DTEO,101) END, 
            Q.DM03_AMNT AS TOTALPAY, DM03_TYPE+'P' as DM01p_ADJR, CD02_DESC, 0 AS TOTALADJ, iTotal.DM03_AMNT AS INVTOTAL, FT.FT_TOTAL AS TAXTOTAL, DM03_CHEK, DM05C_CODE AS CODE, CM20_DESC, FT.DM05C_QTY, CM20_TYPE, CM20_UOM 
            FROM
	            (SELECT DM03_ID, DM03_REFN, DM03_AMNT, DM03_TYPE, DM03_CHEK FROM DM03
	            WHERE DM03_REFN LIKE '*T*%' AND DM03_RDATE >= @startdate AND DM03_RDATE <= @enddate	)Q
            LEFT OUTER JOIN LF05H ON SUBSTRING(DM03_REFN,4,2) = LF05H_FCTY AND CAST(SUBSTRING(DM03_REFN, 7, LEN(DM03_REFN) - 6) AS INT) = LF05H_NUMB 
            LEFT OUTER JOIN CM03 ON CM03_CUST = LF05H_CUST
			INNER JOIN (SELECT DM05C_TICKID, DM05C_CODE, SUM(DM05C_AMNT) AS FT_TOTAL, SUM(DM05C_QTY) AS DM05C_QTY 
	            FROM (SELECT * FROM DM05C WHERE DM05C_RECTYPE = 'FT')DM05C
	            GROUP BY DM05C_TICKID, DM05C_CODE)FT ON LF05H_ID = DM05C_TICKID
			LEFT OUTER JOIN (SELECT DM03_REFN, SUM(DM03_AMNT) AS DM03_AMNT FROM DM03
	            WHERE DM03_REFN LIKE '*T*%' AND DM03_RDATE >= @startdate AND DM03_RDATE <= @enddate
				GROUP BY DM03_REFN)iTotal on Q.DM03_REFN = iTotal.DM03_REFN
            LEFT OUTER JOIN (SELECT CD02_CODE, CD02_DESC FROM CD02 WHERE CD02_TYPE = 'P')D ON DM03_TYPE =D.CD02_CODE 
            LEFT OUTER JOIN CM20 ON DM05C_CODE = CM20_CODE 
            ) PAIDTAX
            WHERE PAIDTAX.TOTALPAY <> 0 AND PAIDTAX.TAXTOTAL <> 0 ";
            

            // The result table is named "PaidTax". Returning true lets the base report continue
            // with this data.
            DataSet ds = dbCompany.GetDataSet(cText, "PaidTax");
            ReportDataSet = ds;
            return true;
        }


    }
}
