/*
 * Builds a contract price list report for a chosen set of customers as of an effective date. One
 * of three constructors records a customer filter (a number range, a name range or a list of
 * customer numbers), the date and the report's design, dataset and file name. CustomizeReport then
 * sets the report's parameters and turns the filter into SQL conditions. It runs one batch that
 * finds the rate in force on that date for every customer-specific and general contract line, and
 * makes that result the report's data. It also adds the logged-in company's SY03 row to the same
 * DataSet.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using MelveZo;
using TxObjects;
using TxReport.ReportBase;


namespace TxReport.ReportContractPriceList
{
    public class Report_ContractPriceList : TxReport.ReportBase.TxReport
    {

        /// <summary>
        /// Bounds of the customer-number range, set only by the numeric constructor and used
        /// inclusively in a BETWEEN.
        /// </summary>
        int _iNumberFrom, _iNumberTo;
        /// <summary>
        /// Customer numbers for the Specific filter, joined into an IN list in the order given.
        /// </summary>
        int[] _iCustomers;
        /// <summary>
        /// Decides which branch CustomizeReport takes; it comes from the caller, not from which
        /// constructor was used.
        /// </summary>
        CustomerFilter _customerFilter;
        DateTime _effDate;
        /// <summary>
        /// Name bounds for the Alpha filter; they default to empty so the other constructors leave
        /// them set.
        /// </summary>
        string _sAlphaFrom = "", _sAlphaTo = "";
        /// <summary>
        /// Passed to the report as the Numeric parameter; only the name-range constructor sets it
        /// to false.
        /// </summary>
        bool _numeric = true;

        public enum CustomerFilter { Numeric, Alpha, Specific };
        /// <summary>
        /// Sets only the number-range fields; the name range stays empty and the customer array
        /// stays null.
        /// </summary>
        public Report_ContractPriceList(CustomerFilter customerFilter, int NumericFrom, int NumericTo, DateTime effDate)
        {
            _iNumberFrom = NumericFrom;
            _iNumberTo = NumericTo;
            _customerFilter = customerFilter;
            _effDate = effDate;
            CrystalReport = new CrystalReport_ContractPriceList();
            ReportDataSet = new DataSet_ContractPriceList();
            ReportFileName = "CrystalReport_ContractPriceList.rpt";
            bDefaultReport = CustReport.bDefault_ReportContractPriceList;
        }

        public Report_ContractPriceList(CustomerFilter customerFilter, string AlphaFrom, string AlphaTo, DateTime effDate)
        {
            _sAlphaFrom = AlphaFrom;
            _sAlphaTo = AlphaTo;
            _customerFilter = customerFilter;
            _numeric = false;
            _effDate = effDate;
            CrystalReport = new CrystalReport_ContractPriceList();
            ReportDataSet = new DataSet_ContractPriceList();
            ReportFileName = "CrystalReport_ContractPriceList.rpt";
            bDefaultReport = CustReport.bDefault_ReportContractPriceList;
        }

        /// <summary>
        /// The array is kept as passed, not copied, so later changes by the caller show up when
        /// CustomizeReport runs.
        /// </summary>
        public Report_ContractPriceList(CustomerFilter customerFilter, int[] specificCustomers, DateTime effDate)
        {
            _iCustomers = specificCustomers;
            _customerFilter = customerFilter;
            _effDate = effDate;
            CrystalReport = new CrystalReport_ContractPriceList();
            ReportDataSet = new DataSet_ContractPriceList();
            ReportFileName = "CrystalReport_ContractPriceList.rpt";
            bDefaultReport = CustReport.bDefault_ReportContractPriceList;
        }


        public override bool CustomizeReport()
        {
            SetDiscreteParameterValue("User", User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
            SetDiscreteParameterValue("Company", User.strLoggedInCompanyCode + " - " + new TxCompany(true).Name);
            SetDiscreteParameterValue("Effective Date", _effDate.ToString("MMMM dd, yyyy"));

            SetDiscreteParameterValue("Numeric", _numeric);
            SetDiscreteParameterValue("Effective Date", _effDate);

            string where = "", whereHeader = "", custSelection = "";

            // Builds where for CM03 columns and whereHeader for the same condition on LF10H
            // columns by swapping the column prefix.
            switch (_customerFilter)
            {
                case CustomerFilter.Numeric:
                    where = "  CM03_CUST BETWEEN " + _iNumberFrom + " AND " + _iNumberTo;
                    whereHeader = where.Replace("CM03", "LF10H");
                    SetDiscreteParameterValue("Customer Selection", "Customers From " + _iNumberFrom.ToString() + " to " + _iNumberTo.ToString());
                    break;
                case CustomerFilter.Alpha:
                    where = "  CM03_ALPH BETWEEN '" + _sAlphaFrom.Replace("'", "''") + "' AND '" + _sAlphaTo.Replace("'", "''") + "ZZZZ'";
                    SetDiscreteParameterValue("Customer Selection", "Customers From " + _sAlphaFrom.ToString() + " to " + _sAlphaTo.ToString());
                    break;
                case CustomerFilter.Specific:
                    // With an empty array, where, whereHeader and the Customer Selection parameter
                    // all stay unset.
                    if (_iCustomers.Length > 0)
                    {
                        // Example: {5, 12, 40} gives "5, 12, 40", and therefore "CM03_CUST IN ( 5,
                        // 12, 40 )".
                        custSelection = _iCustomers[0].ToString();
                        for (int i = 1; i < _iCustomers.Length; i++)
                            custSelection = custSelection + ", " + _iCustomers[i];

                        where = where + " CM03_CUST IN ( " + custSelection + " )";
                        whereHeader = where.Replace("CM03", "LF10H");
                        SetDiscreteParameterValue("Customer Selection", "Selected Customers: " + custSelection);

                    }
                    break;
            }


            // #Rates holds, for each contract line (link, material, base unit), the latest rate
            // dated on or before @date, found by CROSS APPLY TOP 1 ordered by date descending. It
            // keeps only contracts whose end date, read as 12/31/2050 when null, is not before
            // @date. It also keeps contracts that either have no customer (general) or match the
            // filter.
            string strSQL = @"

DECLARE @date smallDateTime
SET @date = '" + _effDate.ToShortDateString() + @"'

SELECT DISTINCT
			LF10H_CUST AS CUST, LF10H_INBOUND AS INBOUND, LF10D_LINK AS LINK, LF10D_MATL AS MATL, LF10D_BUOM AS UOM, EFFD.EFFDATE, EFFD.RATE 
		INTO #Rates 
		FROM LF10D C
        CROSS APPLY (SELECT TOP 1 E.LF10D_EFFD AS EFFDATE, E.LF10D_RATE AS RATE FROM LF10D E WHERE C.LF10D_LINK = E.LF10D_LINK AND C.LF10D_MATL = E.LF10D_MATL AND C.LF10D_BUOM = E.LF10D_BUOM 
                AND E.LF10D_EFFD <= @date ORDER BY E.LF10D_EFFD DESC
                )EFFD 
        LEFT OUTER JOIN LF10H ON LF10D_LINK = LF10H_ID";

            // Name filtering needs CM03_ALPH, so this branch joins CM03 and uses where; the other
            // filters test LF10H_CUST directly through whereHeader.
            if (_customerFilter == CustomerFilter.Alpha)
                strSQL += " LEFT JOIN CM03 ON CM03_CUST = LF10H_CUST WHERE ISNULL(LF10H_EDTE, '12/31/2050') >= @date and (LF10H_CUST IS NULL OR " + where + ") ";
            else
                strSQL += " WHERE ISNULL(LF10H_EDTE, '12/31/2050') >= @date and (LF10H_CUST IS NULL OR " + whereHeader + " )";

            // RATES unions two kinds of row. 'C' rows pair each open customer that matches the
            // filter with its own rates. 'G' rows pair each such customer with every general rate,
            // minus those where the customer already has its own rate for the same material, unit
            // and inbound value, so a customer rate replaces a general one. The delivered-quantity
            // subquery converts units through LM06: it uses the direct factor unless that is
            // missing or 1, and otherwise divides by the reverse factor. It gives 1 when neither
            // exists and 0 when the reverse factor is 0. The outer DISTINCT collapses the repeats
            // that the lf10f and lm01 joins add without selecting their columns.
            strSQL += @"
		
            SELECT DISTINCT * FROM (
						 SELECT 
							LF10H.*,
							CASE WHEN TYPE = 'C' THEN 'C' ELSE 'ZZZ' END AS Contract_Type, cm03_cust,
							cd24_desc, lf04_name,LF10D.LF10D_ID,LF10D_LINK,LF10D_MATL,LF10D_RATE,LF10D_PRICETYPE,LF10D_BUOM,
                            LF10D_TUOM,LF10D_MIN,LF10D_MAX,LF10D_FMLA,LF10D_EFFD,LF10D_EDTE, LF10D_LEED, C.LF10D_BQTY as LF10D_BQTY,C.LF10D_TQTY as LF10D_TQTY,
                            C.LF10D_BAMT as LF10D_BAMT, ISNULL(LF10D_ORDQTY,0.00) AS LF10D_ORDQTY, lf10t.*,lm04_desc, cm03_name, mt00_desc,
							STUFF((    SELECT ', ' + lm01_name AS [text()]
									  FROM lf10f
									  LEFT JOIN LM01 ON LM01_DSTE = LF10F_FCTY
									  WHERE
									  lf10f_cid = lf10h_id
											FOR XML PATH('') 
											), 1, 1, '' )                        
							AS LM01_NAME  
							FROM (
									SELECT LINK, CM03_CUST, CM03_NAME, MATL, UOM, EFFDATE, RATE, 'C' AS TYPE FROM (
										SELECT * FROM CM03 
										WHERE " + where + @" AND ISNULL(CM03_CDTE, '12/31/2050') > @date
									)CM03
									INNER JOIN #Rates ON CUST = CM03_CUST
									
									UNION ALL
									
									SELECT LINK, CM03_CUST, CM03_NAME, G.MATL, G.UOM, G.EFFDATE, G.RATE, 'G' AS TYPE FROM (
											SELECT * FROM CM03 WHERE " + where + @"  AND ISNULL(CM03_CDTE, '12/31/2050') > @date
									)CM03
									CROSS JOIN (SELECT * FROM #Rates WHERE CUST IS NULL)G
									LEFT OUTER JOIN (
											SELECT CUST, MATL, UOM, EFFDATE, RATE, INBOUND FROM CM03
											INNER JOIN #Rates ON CUST = CM03_CUST)CUST_RATES ON CM03_CUST = CUST_RATES.CUST AND G.MATL = CUST_RATES.MATL AND G.UOM = CUST_RATES.UOM AND G.INBOUND = CUST_RATES.INBOUND
											WHERE CUST_RATES.MATL IS NULL
							)RATES
							LEFT JOIN LF10H ON LF10H_ID = LINK
							LEFT JOIN LF10D on LF10D_LINK = LF10H_ID AND MATL = LF10D_MATL AND LF10D_BUOM = UOM AND EFFDATE = LF10D_EFFD
							LEFT JOIN cd24 on cd24_code = lf10h_orig
							LEFT JOIN lf04 on lf04_code = lf10h_wstc
						    LEFT JOIN LM04 on LM04_CODE = MATL
                            LEFT JOIN lf10t on lf10d_id = lf10t_link
                            LEFT JOIN lf10f on lf10f_cid = lf10h_id
			                LEFT JOIN lm01 on lm01_dste = lf10f_fcty
							LEFT JOIN mt00 on mt00_code = lf10h_lmisc 
							left join (select LF10D_ID, 
                                                        isnull(sum(LF05D_BQTY*	(case when isnull(C1.LM06_FACT,1)<>1 then isnull(C1.LM06_FACT,1) else isnull(1/nullif(isnull(C2.LM06_FACT,1),0),0) end)),0) as LF10D_BQTY,   
                                                        isnull(sum(LF05D_TQTY*(case when isnull(C3.LM06_FACT,1)<>1 then isnull(C3.LM06_FACT,1) else isnull(1/nullif(isnull(C4.LM06_FACT,1),0),0) end)),0) as LF10D_TQTY,
                                                        isnull(sum(LF05D_BQTY*LF05D_RATE),0)  as LF10D_BAMT from Lf10D
                                                        left join LF05D on LF05D_RATEID=LF10D_ID
                                                        left join lm06 C1 on C1.LM06_UOM1=LF05D_BUOM and C1.LM06_UOM2=LF10D_BUOM 
                                                        left join lm06 C2 on C2.LM06_UOM2=LF05D_BUOM and C2.LM06_UOM1=LF10D_BUOM 
                                                        left join lm06 C3 on C3.LM06_UOM1=LF05D_TUOM and C3.LM06_UOM2=LF10D_TUOM 
                                                        left join lm06 C4 on C4.LM06_UOM2=LF05D_TUOM and C4.LM06_UOM1=LF10D_TUOM 
                                                        group by LF10D_ID) C on lf10D.lf10d_ID=c.lf10d_ID
							left join cd07 on cd07_code = lf10h_srep
                            left join cd54 on cd54_code = lf10h_cctg 
                WHERE EFFDATE IS NOT NULL)AA
    
    drop table #Rates";




            DataSet ds = dbCompany.GetDataSet(strSQL, "Rates");

            // Replaces the typed dataset created in the constructor with the query result, so the
            // report reads the Rates table.
            ReportDataSet = ds;


            // Loads the company row from the dbDATA connection into the same DataSet. A null
            // company code becomes an empty string, and quotes are doubled.
            dbDATA.GetTableIntoDataSet(ds, "SY03", "select * from SY03 where SY03_CODE = '" + (MelveZo.User.strLoggedInCompanyCode ?? "").Replace("'", "''") + "'");

            return true;
        }
    }
}
