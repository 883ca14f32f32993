/*
 * Builds the data and parameters for a collection ranking report, which ranks customer and site
 * balances after aging them into five buckets. The constructor only stores the selection options.
 * CustomizeReport, called later, turns those options into Crystal parameters and one SQL query,
 * runs it, and replaces ReportDataSet with the result. _buildWhere supplies the query's closing
 * filter and sort, and sets sOrderByFieldName as it goes. Bucket limits are read from
 * MelveZo.User.AgingBuckets when CustomizeReport runs, so the labels and the SQL use the same four
 * limits.
 */
using System;
using System.Data;
using System.Linq;

namespace TxReport.ReportCollectionRanking
{
    public class Report_CollectionRanking : TxReport.ReportBase.TxReport
    {

        private DateTime _AgedDate;
        private bool _bAllSelected;
        private bool _bAllCollSelected;
        private bool _bGroupbyColl;

        /// <summary>
        /// In age based selection this value does two jobs: it sets the cut-off date for which
        /// customers qualify, and it chooses which buckets drive the sort.
        /// </summary>
        private int _accountOverDays;
        /// <summary>
        /// Both array strings are pasted into SQL IN clauses as they stand, so the caller must pass
        /// a complete parenthesised list.
        /// </summary>
        private string _sArray;
        private string _sCollArray;

        private int _nSalesNum;
        private string _sSalesDesc;
        /// <summary>
        /// Used as the row count in SELECT TOP.
        /// </summary>
        private int _maxNumToPrint;
	private int _iType;
	private int _iBucket;
	/// <summary>
	/// Used as inclusive BETWEEN bounds in amount based selection, and shown in the header text.
	/// </summary>
	private decimal _dAmountFrom;
	private decimal _dAmountTo;

        /// <summary>
        /// Written by _buildWhere and read only there. It can hold a sum of columns rather than one
        /// field, e.g. "BAL6190 + BAL91120 + BAL120".
        /// </summary>
        private string sOrderByFieldName = "";

        /// <summary>
        /// Stores the arguments only. Nothing is queried until CustomizeReport runs.
        /// </summary>
        public Report_CollectionRanking(DateTime AgedDate, int nType, int accountOverDays, string sArray,  string sCollArray, int nSalesNum, string sSalesDesc, int maxNumToPrint, bool bAllSelected, bool bAllCollSelected, bool bGroupbyColl, int iBucket, decimal dAmountFrom, decimal dAmountTo)
        {
            //init parent properties and define the crystalreport/rpt file

            CrystalReport = new CrystalReport_CollectionRanking();
            ReportDataSet = new Dataset_CollectionRanking();
            ReportFileName = "CrystalReport_CollectionRanking.rpt";
            bDefaultReport = ReportBase.CustReport.bDefault_ReportCollectionRanking;

            TopMargin = 500;

	    //put the passed parameters into the fields
	    _AgedDate = AgedDate;
		_iType = nType;
            _accountOverDays = accountOverDays;
            _sArray = sArray;
            _sCollArray = sCollArray;
            _nSalesNum = nSalesNum;
            _sSalesDesc = sSalesDesc;
            _maxNumToPrint = maxNumToPrint;
            _bAllSelected = bAllSelected;
            _bAllCollSelected = bAllCollSelected;
            _bGroupbyColl = bGroupbyColl;
		
		_iBucket = iBucket;
		_dAmountFrom = dAmountFrom;
		_dAmountTo = dAmountTo;

        }

        public override bool CustomizeReport()
        {
            bool bShowSite = true;
            // The site column is hidden when the first two characters of the company type are
            // "01".
            if (MelveZo.User.sCompanyType.Substring(0, 2) == "01")
            {
                bShowSite = false;
            }

            SetDiscreteParameterValue("CompanyName", new TxObjects.TxCompany(true).Name.Trim());
            SetDiscreteParameterValue("LoginUser", MelveZo.User.strUserId);

            SetDiscreteParameterValue("AgedDate", _AgedDate);
            SetDiscreteParameterValue("OverDays", _accountOverDays.ToString());
            SetDiscreteParameterValue("SalesDesc", _sSalesDesc);
            SetDiscreteParameterValue("bAllSelected", _bAllSelected);
            SetDiscreteParameterValue("bAllCollSelected", _bAllCollSelected);
            SetDiscreteParameterValue("bGroupbyColl", _bGroupbyColl);

            SetDiscreteParameterValue("ShowSite", bShowSite);

		
		// With AgingBuckets set to 30, 60, 90 and 120, these labels read "0 - 30 Days", "31 - 60
		// Days", "61 - 90 Days", "91 - 120 Days" and "Over 120 Days". The parameter names stay
		// fixed whatever the limits are.
		SetDiscreteParameterValue("s0030", "0 - " + MelveZo.User.AgingBuckets[0].ToString() + " Days");
		SetDiscreteParameterValue("s3160", (MelveZo.User.AgingBuckets[0] + 1).ToString()  + " - " + MelveZo.User.AgingBuckets[1].ToString() + " Days");
		SetDiscreteParameterValue("s6190", (MelveZo.User.AgingBuckets[1] + 1).ToString()  + " - " + MelveZo.User.AgingBuckets[2].ToString() + " Days");
		SetDiscreteParameterValue("s91120",  (MelveZo.User.AgingBuckets[2] + 1).ToString()  + " - " + MelveZo.User.AgingBuckets[3].ToString() + " Days" );
		SetDiscreteParameterValue("sOver120",  "Over " + MelveZo.User.AgingBuckets[3].ToString() + " Days" );
		 
		SetDiscreteParameterValue("Report Type", _iType);
		
		SetDiscreteParameterValue("Header Text",SetBucketParameterString(_iBucket));

	    DateTime dAccountDate = _AgedDate;

	    // Age based selection moves the account date back by the over-days count. For example, 45
	    // over-days gives a date 45 days before the aged date, and the SEL join keeps only
	    // customers with an open item dated on or before it. Other types use the aged date itself.
	    if (_iType == 2)
		dAccountDate = _AgedDate.AddDays(-_accountOverDays);

            // Built from the inside out. First, each item's open amount is its amount minus its
            // 'P' rows plus its 'A' rows. Second, each item falls into one bucket by the days
            // between its date and @ageddate; with limits 30 and 60, an item 45 days old meets >=
            // 30 and < 60, so it goes to BAL3160. Third, buckets are summed per customer and site
            // as rank. Finally, everything is wrapped as FINAL so _buildWhere can filter on
            // computed columns such as ACCTOTAL.
            string sql =
		"declare @ageddate smalldatetime, @accountDate smalldatetime " +
		"DECLARE @i30 int, @i60 int, @i90 int, @i120 int " +
		"SET @i30 = " + MelveZo.User.AgingBuckets[0].ToString() +
		" SET @i60 = " + MelveZo.User.AgingBuckets[1].ToString() +
		" SET @i90 = " + MelveZo.User.AgingBuckets[2].ToString() +
		" SET @i120 = " + MelveZo.User.AgingBuckets[3].ToString() +
		" set @ageddate = '" + _AgedDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) +
		"' SET @accountDate = '" + dAccountDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) +
		"' SELECT top " + _maxNumToPrint +
		" * FROM (SELECT rank.DM01_CUST, rank.DM01_SITE, BAL0030, BAL3160, BAL6190, BAL91120, BAL120, CM03_NAME, CM03_ADD1, " +
		" CM03_CITY, CM03_STAT, CM03_PZIP, CM03_PHON, "
	       + "CASE WHEN CM03_BILLTO = 3 THEN CASE WHEN isnull(CM04_SREP,'') <> '' THEN CM04_SREP ELSE CM03_SREP END ELSE CM03_SREP END as CM03_SREP"
		+ ", CM03_CURR, CD08_DESC, " +
		" CM03_CDTE, CM03_SUSDATE, CM03_BILLTO, " +
		" CM04_NAME, CM04_ADD2, CM04_CITY, CM04_STAT, CM04_PZIP, CM04_PHON,"
		+ " CM04_EDTE, CM04_SUSDATE, CM11_DATE, CM11_CHEQ, CM11_CAMT, " 
		+
		" isnull(ServNum, 0) as ServNum, CD07_DESC, " +
		" BAL0030 + BAL3160 + BAL6190 + BAL91120 + BAL120 AS ACCTOTAL, " +
		" CASE WHEN rank.DM01_SITE = 0 THEN CASE WHEN ISNULL(CM03_CRED,0) = 0 THEN 9999999.99 ELSE ISNULL(CM03_CRED,0) END ELSE CASE WHEN ISNULL(CM04_CRED, 0) = 0 THEN 9999999.99 ELSE ISNULL(CM04_CRED,0) END END AS CREDIT," +
		" CASE WHEN rank.DM01_SITE = 0 THEN CASE WHEN ISNULL(CM03_WARN,0) = 0 THEN 9999999.99 ELSE ISNULL(CM03_WARN,0) END ELSE CASE WHEN ISNULL(CM04_WARN,0) = 0 THEN 9999999.99 ELSE ISNULL(CM04_WARN,0) END END AS WARNING, " +
		" PAY.DAYS, ISNULL(CM03_COLLAGNT,'') AS CM03_COLLAGNT, ISNULL(CD52_DESC, '') AS CD52_DESC " +
		" from (SELECT DM01_CUST, DM01_SITE, SUM(BAL0030) AS BAL0030, SUM(BAL3160) AS BAL3160, " +
		" SUM(BAL6190) as BAL6190, SUM(BAL91120) AS BAL91120, SUM(BAL120) AS BAL120 " +
                "FROM (SELECT DM01_CUST, DM01_SITE, CASE WHEN DM01_INVC=' O A      ' OR DATEDIFF(day, DM01_DATE, @ageddate) < @i30 " +
                "THEN DM01_AMNT ELSE 0.00 END AS BAL0030,  " +
                " CASE WHEN DM01_INVC > '0000000000' AND DATEDIFF(day, DM01_DATE, @ageddate) >= @i30 AND DATEDIFF(day, DM01_DATE, @ageddate) < @i60 " +
                " THEN DM01_AMNT ELSE 0.00 END AS BAL3160, " +
                " CASE WHEN DM01_INVC > '0000000000' AND DATEDIFF(day, DM01_DATE, @ageddate) >= @i60 AND DATEDIFF(day, DM01_DATE, @ageddate) < @i90 " +
                " THEN DM01_AMNT ELSE 0.00 END AS BAL6190, " +
                " CASE WHEN DM01_INVC > '0000000000' AND DATEDIFF(day, DM01_DATE, @ageddate) >= @i90 AND DATEDIFF(day, DM01_DATE, @ageddate) < @i120 " +
                " THEN DM01_AMNT ELSE 0.00 END AS BAL91120, " +
                " CASE WHEN DM01_INVC > '0000000000' AND DATEDIFF(day, DM01_DATE, @ageddate ) >= @i120 THEN DM01_AMNT ELSE 0.00 END AS BAL120 " +
                "FROM (SELECT DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE, ISNULL(DM01_AMOUNT,0) - ISNULL(PMT,0) + ISNULL(ADJ,0) AS DM01_AMNT from dm01 ";


            // When not every customer type is selected, items are limited to customers whose CM03
            // type is in _sArray. Otherwise every customer's items are aged.
            if (!_bAllSelected)
                sql += " INNER JOIN (SELECT * FROM CM03 WHERE CM03_CUSTTYPE IN " + _sArray + ")CM03 ON cm03_cust = dm01_cust ";

                // SEL lists each distinct customer and site pair having an item dated no later
                // than @accountDate whose remaining amount is above zero. The inner join drops
                // ranked rows with no such pair.
                sql +=
                "LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS ADJ FROM dm01p  WHERE DM01P_TYPE = 'A' GROUP BY DM01P_LINK) P ON DM01_ID = P.DM01P_LINK " +
                "LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS PMT FROM dm01p  WHERE DM01P_TYPE = 'P' GROUP BY DM01P_LINK) Q ON DM01_ID = Q.DM01P_LINK " +
                ")TBL)AG GROUP BY DM01_CUST, DM01_SITE)  as rank " +
                "INNER JOIN(SELECT DISTINCT DM01_CUST AS CUST, DM01_SITE AS SITE FROM DM01 " +
                "LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(CASE WHEN DM01P_TYPE = 'A' THEN DM01P_AMNT ELSE 0.00 END) AS ADJ, SUM(CASE WHEN DM01P_TYPE = 'P' THEN DM01P_AMNT ELSE 0.00 END) AS PMT " +
                "FROM DM01P GROUP BY DM01P_LINK)PP ON DM01P_LINK = DM01_ID WHERE DM01_DATE <= @accountDate AND DM01_AMOUNT + ISNULL(ADJ,0) - ISNULL(PMT, 0) > 0)SEL ON DM01_CUST = CUST AND DM01_SITE = SITE " +
                "left outer join cm03 on cm03_cust=rank.dm01_cust " +
                "left outer join cm04 on cm04_cust=rank.dm01_cust and cm04_site=rank.dm01_site " +
                "LEFT OUTER JOIN CM11 ON CM11_CUST=rank.DM01_CUST and rank.DM01_SITE=ISNULL(CM11_site,0) ";

		// Left join keeps customers with no collector; the select turns the missing description
		// into ''.
		sql += "LEFT OUTER JOIN CD52 ON CD52_CODE = CM03_COLLAGNT ";

		// The cd07 join repeats the sales rep CASE from the select, so the description matches the
		// chosen rep. servNum counts a customer's CM05 rows with no end date. PAY averages the
		// days from invoice to payment with integer division, so payments 10 and 25 days late give
		// 35 / 2 = 17. It uses site 0 rows for customers billed as type 1 or 2, and nonzero sites
		// for all other customers.
		sql +=
		" LEFT OUTER JOIN CD08 ON CM03_CURR = CD08_CODE " +
                "left outer join cd07 on " +
		"CASE WHEN CM03_BILLTO=3 THEN CASE WHEN isnull(CM04_SREP,'') <> '' THEN CM04_SREP ELSE CM03_SREP END ELSE CM03_SREP END=cd07_code " +
                " left outer join ( select cm05_cust, count(*) as servNum from cm05 " +
                " where cm05_edte is null " +
                " group by cm05_cust " +
                " ) as cm05 " +
                " on cm05_cust=cm03_cust" +
                " left outer join ((SELECT DM01_CUST, DM01_SITE,SUM(DATEDIFF(D, DM01_DATE, DM01P_DATE)) / COUNT(DM01_ID)  AS DAYS " +
		" 	 FROM (SELECT DM01_CUST, DM01_SITE, DM01_ID, DM01_DATE FROM DM01 WHERE  " +
		"	 DM01_SITE = 0)DM01 " +
		"	 INNER JOIN CM03 ON DM01_CUST = CM03_CUST AND CM03_BILLTO IN (1,2) " +
		"	 INNER JOIN DM01P ON DM01_ID = DM01P_LINK AND DM01P_TYPE = 'P' " +
		"	 GROUP BY DM01_CUST, DM01_SITE) " +
		"	 UNION ALL " +
		"	 SELECT DM01_CUST, DM01_SITE, SUM(DATEDIFF(D, DM01_DATE, DM01P_DATE)) / COUNT(DM01_ID) AS DAYS " +
		"	 FROM (SELECT DM01_CUST, DM01_SITE, DM01_ID, DM01_DATE FROM DM01 WHERE " +
		"	 DM01_SITE != 0)DM01 " +
		"	 INNER JOIN CM03 ON DM01_CUST = CM03_CUST AND CM03_BILLTO NOT IN (1,2) " +
		"	 INNER JOIN DM01P ON DM01_ID = DM01P_LINK AND DM01P_TYPE = 'P' " +
		"	 GROUP BY DM01_CUST, DM01_SITE)PAY ON PAY.DM01_CUST = RANK.DM01_CUST AND PAY.DM01_SITE = RANK.DM01_SITE)FINAL " + _buildWhere();
		
		// The result table is named "Ranking", and the lines below read it by that name.
		DataSet ds = dbCompany.GetDataSet(sql, "Ranking",  600);

            DataView dv = new DataView();
            dv = ds.Tables["Ranking"].DefaultView;
            if(dv.Count > 0 )
            {
                // The filter keeps rows whose currency differs from the first row's currency. So
                // ShowCurrency is true only when the result mixes currencies.
                dv.RowFilter = "CM03_CURR <> " + dv[0]["CM03_CURR"].ToString();
                SetDiscreteParameterValue("ShowCurrency", dv.Count > 0);
            }
            else
            {
                SetDiscreteParameterValue("ShowCurrency", false);
            }
            

            // Replaces the empty dataset set in the constructor with the query result.
            ReportDataSet = ds;

            return true;
        }


        /// <summary>
        /// Returns everything after FINAL: the filter, the collector condition, the optional credit
        /// and sales rep conditions, and an ORDER BY on the ranking expression, descending.
        /// </summary>
        private string _buildWhere()
        {
	sOrderByFieldName = "";
	string sWhere = ""; 

 	if (_iType == 2)  // Age Based Account Selection
	{
            	// Sums the buckets from the one containing the over-days count upward, e.g. 75
            	// gives "BAL6190 + BAL91120 + BAL120". These cut-offs are fixed, not read from
            	// AgingBuckets.
            	if ( _accountOverDays >= 0 && _accountOverDays < 30 )
                	sOrderByFieldName = "ACCTOTAL";
            	else if (_accountOverDays >= 30 && _accountOverDays < 60 )
			sOrderByFieldName = "BAL3160 + BAL6190 + BAL91120 + BAL120";
		else if (_accountOverDays >= 60 && _accountOverDays < 90 )
			sOrderByFieldName = "BAL6190 + BAL91120 + BAL120";
		else if (_accountOverDays >= 90 && _accountOverDays < 120 )
			sOrderByFieldName = "BAL91120 + BAL120";
		else if ( _accountOverDays >= 120 )
			sOrderByFieldName = "BAL120";
	}
	else
	{ 
		if (_iType == 4) // Amount Based Selection
		{
			// The bucket picks both the sort column and the BETWEEN column. Any value outside 0 to
			// 4 uses ACCTOTAL.
			switch ( _iBucket )
			{
				case 0:
				sOrderByFieldName = "BAL0030";
				sWhere = " WHERE BAL0030 between " + _dAmountFrom.ToString() + " and " + _dAmountTo.ToString();
				break;
				case 1:
				sOrderByFieldName = "BAL3160";
				sWhere = " WHERE BAL3160 between " + _dAmountFrom.ToString() + " and " + _dAmountTo.ToString();
				break;
				case 2:
				sOrderByFieldName = "BAL6190";
				sWhere = " WHERE BAL6190 between " + _dAmountFrom.ToString() + " and " + _dAmountTo.ToString();
				break;
				case 3:
				sOrderByFieldName = "BAL91120";
				sWhere = " WHERE BAL91120 between " + _dAmountFrom.ToString() + " and " + _dAmountTo.ToString();
				break;
				case 4:
				sOrderByFieldName = "BAL120";
				sWhere = " WHERE BAL120 between " + _dAmountFrom.ToString() + " and " + _dAmountTo.ToString();
				break;
				default:
				sOrderByFieldName = "ACCTOTAL";
				sWhere = " WHERE ACCTOTAL between " + _dAmountFrom.ToString() + " and " + _dAmountTo.ToString();
				break;
			}
		}
		else
			sOrderByFieldName = "ACCTOTAL";
			
	}
	// Every type except 4 replaces the filter with a positive test on the ranking expression. Type
	// 4 keeps its BETWEEN.
	if ( _iType != 4 )  // all but amount based selection
	    	sWhere = "WHERE " + sOrderByFieldName + " > 0 ";
	
	//add the collector condition for collector selection
	    sWhere = sWhere + " AND ISNULL(CM03_COLLAGNT,'') IN " + _sCollArray;

	    if ( _iType == 3 )  // Credit and Warning restriction
		sWhere = sWhere + " AND (ACCTOTAL > CREDIT OR ACCTOTAL > WARNING) ";

	   	if ( _nSalesNum == 0 )
	   	{
			// With no rep chosen, rows are grouped by sales rep first only when "(Sorted)" appears
			// after the first character of the description.
			if (_sSalesDesc.IndexOf("(Sorted)") > 0 ){
				if (_bGroupbyColl) {
                                    sWhere = sWhere + " order by cm03_srep, CM03_COLLAGNT," + sOrderByFieldName + " desc";
				} else {
		   		    sWhere = sWhere + " order by cm03_srep, " + sOrderByFieldName + " desc";
				}
		    } else {
				if(_bGroupbyColl){
                                    sWhere = sWhere + " order by CM03_COLLAGNT," + sOrderByFieldName + " desc";
				} else {
                                    sWhere = sWhere + " order by " + sOrderByFieldName + " desc";
				}
		    }
		} else {
                        if(_bGroupbyColl){
                            // A chosen rep number adds an equality filter, and rep grouping is
                            // then skipped.
                            sWhere = sWhere + " and CM03_SREP = " + _nSalesNum + " order by CM03_COLLAGNT," + sOrderByFieldName + " desc";
                        } else {
                            sWhere = sWhere + " and CM03_SREP = " + _nSalesNum + " order by " + sOrderByFieldName + " desc";
                        }
                }
                
                return sWhere;

    }

   	/// <summary>
   	/// Uses the same bucket numbering as _buildWhere. Bucket 1 with limits 30 and 60 and a range of
   	/// 100 to 500 gives "Accounts 31-60 Days Owing between $100 and $500". Values outside 0 to 4
   	/// leave out the age range.
   	/// </summary>
   	private string SetBucketParameterString(int Bucket)
	{
		string sBucketLine = "";

		switch( Bucket )
		{
		case 0:
			sBucketLine = "Accounts 0-" + MelveZo.User.AgingBuckets[ 0 ].ToString() + " Days Owing between $" + 
					_dAmountFrom.ToString() + " and $" + _dAmountTo.ToString();
			break;
		case 1:
			sBucketLine = "Accounts " + (MelveZo.User.AgingBuckets[0] + 1).ToString() + "-" + 
					MelveZo.User.AgingBuckets[ 1 ].ToString() + " Days Owing between $" + 
					_dAmountFrom.ToString() + " and $" + _dAmountTo.ToString();
			break;
		case 2:	
			sBucketLine = "Accounts " + (MelveZo.User.AgingBuckets[1] + 1).ToString() + "-" + 
					MelveZo.User.AgingBuckets[ 2 ].ToString() + " Days Owing between $" + 
					_dAmountFrom.ToString() + " and $" + _dAmountTo.ToString();
			break;
		case 3:	
			sBucketLine = "Accounts " + (MelveZo.User.AgingBuckets[2] + 1).ToString() + "-" + 
					MelveZo.User.AgingBuckets[ 3 ].ToString() + " Days Owing between $" + 
					_dAmountFrom.ToString() + " and $" + _dAmountTo.ToString();
			break;
		case 4:
			sBucketLine = "Accounts Over " + MelveZo.User.AgingBuckets[ 3 ].ToString() + " Days Owing between $" + 
					_dAmountFrom.ToString() + " and $" + _dAmountTo.ToString();
			break;
		default:
			sBucketLine = "Accounts Owing between $" + 
					_dAmountFrom.ToString() + " and $" + _dAmountTo.ToString();
			break;
		}
		
		return sBucketLine;
	}

    }
}
