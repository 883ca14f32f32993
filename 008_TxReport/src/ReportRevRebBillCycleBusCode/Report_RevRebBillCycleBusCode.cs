/*
 * Builds the parameters and data for a Crystal report over one accounting period and a customer
 * number range, grouped by billing cycle, customer type or both. A constructor picks the report
 * layout from the ledger and drilldown flags and stores the selection. CustomizeReport then works
 * in order: it sets the grouping parameters and turns the selections into quoted code lists in
 * _sArrayBC and _sArrayCT. It reads the period dates from PETT, runs one of the GLQueryBuilder
 * queries into table "RevReb", and appends table "dm05ft" from an inline SQL batch. It ends by
 * setting the account title parameters. GetCode, whereBusinessCode and whereBillingCycle feed the
 * where clauses of the GL query and set _CodeDesc as a side effect.
 */
using System;
using System.Data;

using MelveZo;
using TxObjects;

using System.Data.SqlClient;

using TxReport.ReportBase;

namespace TxReport.ReportRevRebBillCycleBusCode
{
	/// <summary>
	/// Report class whose constructors only store settings; all database work happens later in
	/// CustomizeReport.
	/// </summary>
	public class Report_RevRebBillCycleBusCode : TxReport.ReportBase.TxReport
	{
        /// <summary>
        /// Period start, read from the PETT row in CustomizeReport.
        /// </summary>
        private DateTime _dtFrom;
        /// <summary>
        /// Period end, read from PETT and then moved to the last day of its month before it reaches
        /// the queries.
        /// </summary>
        private DateTime _dtTo;
		/// <summary>
		/// _custFrom and _custTo are an inclusive range (&gt;= and &lt;= in the SQL). _nReportBy
		/// selects the grouping (0 to 3), and _iPeriodId is the PETT_ID of the period.
		/// </summary>
		private int _custFrom, _custTo, _nReportBy, _iPeriodId;
        /// <summary>
        /// Selected codes as a parenthesized, quoted list such as "('A', 'B')"; whereBusinessCode
        /// and whereBillingCycle paste it directly after "in".
        /// </summary>
        private string _sArray;
        /// <summary>
        /// Comma-joined quoted code lists without parentheses, such as 'A','B', filled in
        /// CustomizeReport for billing cycles (BC) and customer types (CT).
        /// </summary>
        private string _sArrayBC, _sArrayCT;
        /// <summary>
        /// Pasted verbatim inside IN (...), so it must already be a comma-separated list of quoted
        /// values.
        /// </summary>
        private string _strFacilities;
        /// <summary>
        /// Label for the selected code or codes, written by GetCode, whereBusinessCode and
        /// whereBillingCycle.
        /// </summary>
        private string _CodeDesc="";
		private bool _bFromPeriodClose;
		private bool _bAllSelected;
        private bool _bLedger;
        /// <summary>
        /// _bAllFac and _bByFacility together decide whether facility filters are added. Only the
        /// third constructor sets _bByFacility to true, and filters apply only when _bAllFac is
        /// false.
        /// </summary>
        private bool _bAllFac;
        private bool _bByFacility;
        private bool _bShowServiceType;
        /// <summary>
        /// Chooses between the drilldown and NoDrill layouts and is passed on to
        /// BuildEnhancedGLQuery.
        /// </summary>
        private bool _drilldown;

		/// <summary>
		/// Uses the drilldown layouts only and is not by facility; _sArray carries the selected
		/// codes.
		/// </summary>
		public Report_RevRebBillCycleBusCode(bool bFromPeriodClose, int iPeriodId, int custFrom, int custTo, int nReportBy, 
			string sArray, bool bAllSelected, bool bShowServiceType, bool bLedger) 
		{
            _bLedger = bLedger;
            if (_bLedger)
            {
                CrystalReport = new CrystalReport_GeneralLedger();
                ReportFileName = "CrystalReport_GeneralLedger.rpt";
            }
            else
            {
                CrystalReport = new CrystalReport_RevRebBillCycleBusCode();
                ReportFileName = "CrystalReport_RevRebBillCycleBusCode.rpt";
            }
			ReportDataSet = new Dataset_RevRebBillCycleBusCode();
			bDefaultReport = CustReport.bDefault_ReportRevRebBillCycleBusCode;
			TopMargin = 500;

            _custFrom = custFrom;
            _custTo = custTo;
            _nReportBy = nReportBy;
            _sArray = sArray;
			_bFromPeriodClose = bFromPeriodClose;
			_bAllSelected = bAllSelected;
            _iPeriodId = iPeriodId;
            _bShowServiceType = bShowServiceType;
            _bAllFac = true;
            _bByFacility = false;
            _drilldown = true;
		}

        /// <summary>
        /// Same as the first constructor, but drilldown false switches both the ledger and the
        /// non-ledger layout to their NoDrill files.
        /// </summary>
        public Report_RevRebBillCycleBusCode(bool bFromPeriodClose, int iPeriodId, int custFrom, int custTo, int nReportBy,
            string sArray, bool bAllSelected, bool bShowServiceType, bool bLedger, bool drilldown)
        {
            _bLedger = bLedger;
            if (drilldown)
            {
                if (_bLedger)
                {
                    CrystalReport = new CrystalReport_GeneralLedger();
                    ReportFileName = "CrystalReport_GeneralLedger.rpt";
                }
                else
                {
                    CrystalReport = new CrystalReport_RevRebBillCycleBusCode();
                    ReportFileName = "CrystalReport_RevRebBillCycleBusCode.rpt";
                }
            }
            else
            {
                if (_bLedger)
                {
                    CrystalReport = new CrystalReport_GeneralLedgerNoDrill();
                    ReportFileName = "CrystalReport_GeneralLedgerNoDrill.rpt";
                }
                else
                {
                    CrystalReport = new CrystalReport_RevRebBillCycleBusCodeNoDrill();
                    ReportFileName = "CrystalReport_RevRebBillCycleBusCodeNoDrill.rpt";
                }
            }
            ReportDataSet = new Dataset_RevRebBillCycleBusCode();
            bDefaultReport = CustReport.bDefault_ReportRevRebBillCycleBusCode;
            TopMargin = 500;

            _custFrom = custFrom;
            _custTo = custTo;
            _nReportBy = nReportBy;
            _sArray = sArray;
            _bFromPeriodClose = bFromPeriodClose;
            _bAllSelected = bAllSelected;
            _iPeriodId = iPeriodId;
            _bShowServiceType = bShowServiceType;
            _bAllFac = true;
            _bByFacility = false;
            _drilldown = drilldown;
        }

        /// <summary>
        /// Facility variant: customer types arrive in sArrayCT in the same parenthesized form as
        /// _sArray, and _sArray is left unset. The else-branch of CustomizeReport, for a company
        /// type starting with "0", strips the outer characters from this value.
        /// </summary>
        public Report_RevRebBillCycleBusCode(bool bFromPeriodClose, int iPeriodId, int custFrom, int custTo, int nReportBy,
            string sArrayCT, string strFacilities, bool bAllSelected, bool bShowServiceType, bool bLedger, bool allFacilities, bool drilldown)
        {
            _bLedger = bLedger;
            if (drilldown)
            {
                if (_bLedger)
                {
                    CrystalReport = new CrystalReport_GeneralLedger();
                    ReportFileName = "CrystalReport_GeneralLedger.rpt";
                }
                else
                {
                    CrystalReport = new CrystalReport_RevRebBillCycleBusCode();
                    ReportFileName = "CrystalReport_RevRebBillCycleBusCode.rpt";
                }
            }
            else
            {
                if (_bLedger)
                {
                    CrystalReport = new CrystalReport_GeneralLedgerNoDrill();
                    ReportFileName = "CrystalReport_GeneralLedgerNoDrill.rpt";
                }
                else
                {
                    CrystalReport = new CrystalReport_RevRebBillCycleBusCodeNoDrill();
                    ReportFileName = "CrystalReport_RevRebBillCycleBusCodeNoDrill.rpt";
                }
            }
            ReportDataSet = new Dataset_RevRebBillCycleBusCode();
            bDefaultReport = CustReport.bDefault_ReportRevRebBillCycleBusCode;
            TopMargin = 500;

            _custFrom = custFrom;
            _custTo = custTo;
            _nReportBy = nReportBy;
            _strFacilities = strFacilities;
            _sArrayCT = sArrayCT;
            _bFromPeriodClose = bFromPeriodClose;
            _bAllSelected = bAllSelected;
            _iPeriodId = iPeriodId;
            _bShowServiceType = bShowServiceType;
            _bAllFac = allFacilities;
            _bByFacility = true;
            _drilldown = drilldown;
        }

		/// <summary>
		/// Returns false only when the period id does not match exactly one PETT row. On success it
		/// replaces ReportDataSet and returns true.
		/// </summary>
		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("CompanyName", User.strLoggedInCompanyName);
			SetDiscreteParameterValue("LoginUser", User.strUserId);
			SetDiscreteParameterValue("CustFrom", _custFrom);
			SetDiscreteParameterValue("CustTo", _custTo);
            SetDiscreteParameterValue("bFromPeriodclose", _bFromPeriodClose);
            SetDiscreteParameterValue("ShowServiceType", _bShowServiceType);
            
            // The mapping is: 0 gives TopGroupPara 0 and by-cycle true; 1 gives 0 and false; 2
            // gives 2 and false; 3 gives 3 and true. Any other value keeps by-cycle true and sets
            // no TopGroupPara. The same value is also set with the third argument TopGroupSum and
            // SummaryByCycBusi.
            bool bIsByBillingCycle = true;
            if (_nReportBy == 0)
            {
                bIsByBillingCycle = true;
                SetDiscreteParameterValue("TopGroupPara", 0);
                SetDiscreteParameterValue("TopGroupPara", 0, "TopGroupSum");
                SetDiscreteParameterValue("TopGroupPara", 0, "SummaryByCycBusi");
            }
            else if(_nReportBy ==1)
            {
                bIsByBillingCycle = false;
                SetDiscreteParameterValue("TopGroupPara", 0);
                SetDiscreteParameterValue("TopGroupPara", 0, "TopGroupSum");
                SetDiscreteParameterValue("TopGroupPara", 0, "SummaryByCycBusi");
            }
            else if (_nReportBy == 2)
            {
                bIsByBillingCycle = false;
                SetDiscreteParameterValue("TopGroupPara", 2);
                SetDiscreteParameterValue("TopGroupPara", 2, "TopGroupSum");
                SetDiscreteParameterValue("TopGroupPara", 2, "SummaryByCycBusi");
            }
            else if (_nReportBy == 3)    // Customer by Billing Cycle and Business Segment
            {
                bIsByBillingCycle = true;
                SetDiscreteParameterValue("TopGroupPara", 3);
                SetDiscreteParameterValue("TopGroupPara", 3, "TopGroupSum");
                SetDiscreteParameterValue("TopGroupPara", 3, "SummaryByCycBusi");
            }
            SetDiscreteParameterValue("nReportType", _nReportBy);

            SetDiscreteParameterValue("IsByBillingCycle", bIsByBillingCycle);
            SetDiscreteParameterValue("IsByBillingCycle", bIsByBillingCycle, "SummaryByCycBusi");

            // check for the Facility Query --> this will change the business code and billiing cycle code for the query
            if (User.sCompanyType.Substring(0, 1) != "0")
            {
                // For type 0, _sArray holds the billing cycles and every CD11 code becomes a
                // customer type. For type 1, _sArray holds the customer types and every CD17 code
                // becomes a billing cycle. Other types take every code of both lists.
                switch (_nReportBy)
                {
                    case 0:
                        if (_sArray.Length > 0)
                        {
                            // Drops the first and last characters and the spaces, so "('01',
                            // '02')" becomes "'01','02'"; an empty _sArray leaves no billing cycle
                            // codes.
                            _sArrayBC = _sArray.Substring(1, _sArray.Length - 2).Replace(" ", "");
                        }
                        else
                        {
                            _sArrayBC = "";
                        }
                        _sArrayCT = "";
                        foreach (DataRowView dr in MelveZo.TxGlobalDataView.CD11)
                        {
                            _sArrayCT += "'" + dr["CD11_CODE"].ToString() + "',";
                        }
                        // Removes the trailing comma left by the loop, so 'A','B', becomes
                        // 'A','B'.
                        _sArrayCT = _sArrayCT.Substring(0, _sArrayCT.Length - 1);

                        break;
                    case 1:
                        // Same stripping as for billing cycles, applied here to customer types.
                        _sArrayCT = _sArray.Substring(1, _sArray.Length - 2).Replace(" ", "");
                        _sArrayBC = "";
                        foreach (DataRowView dr in dbCompany.GetDataView("SELECT * FROM CD17", "CD17"))
                        {
                            _sArrayBC += "'" + dr["CD17_CODE"].ToString() + "',";
                        }
                        if (_sArrayBC.Length > 0)
                        {
                            _sArrayBC = _sArrayBC.Substring(0, _sArrayBC.Length - 1);
                        }
                        break;
                    default:
                        _sArrayBC = "";
                        foreach (DataRowView dr in dbCompany.GetDataView("SELECT * FROM CD17", "CD17"))
                        {
                            _sArrayBC += "'" + dr["CD17_CODE"].ToString() + "',";
                        }
                        if (_sArrayBC.Length > 0)
                        {
                            _sArrayBC = _sArrayBC.Substring(0, _sArrayBC.Length - 1);
                        }
                        _sArrayCT = "";
                        foreach (DataRowView dr in MelveZo.TxGlobalDataView.CD11)
                        {
                            _sArrayCT += "'" + dr["CD11_CODE"].ToString() + "',";
                        }
                        _sArrayCT = _sArrayCT.Substring(0, _sArrayCT.Length - 1);
                        break;
                }
                // Non-facility path, so the main report and both named reports get bByFacility
                // false.
                SetDiscreteParameterValue("bByFacility", false);
                SetDiscreteParameterValue("bByFacility", false, "SummaryByCycBusi");
                SetDiscreteParameterValue("bByFacility", false, "TopGroupSum");
            }
            else
            {
                // Company type starting with "0": all CD17 codes are used as billing cycles, and
                // the customer types passed to the constructor are unwrapped from their
                // parentheses.
                _sArrayBC = "";
                foreach (DataRowView dr in dbCompany.GetDataView("SELECT * FROM CD17", "CD17"))
                {
                    _sArrayBC += "'" + dr["CD17_CODE"].ToString() + "',";
                }
                if (_sArrayBC.Length > 0)
                {
                    _sArrayBC = _sArrayBC.Substring(0, _sArrayBC.Length - 1);
                }
                _sArrayCT = _sArrayCT.Substring(1, _sArrayCT.Length - 2).Replace(" ", "");
                SetDiscreteParameterValue("bByFacility", true);
                SetDiscreteParameterValue("bByFacility", true, "SummaryByCycBusi");
                SetDiscreteParameterValue("bByFacility", true, "TopGroupSum");
            }
            
            //DataSet adFrom and adTo acording to PETT ISTO
            DataSet dsPETT = dbCompany.GetDataSet("SELECT * FROM PETT WHERE PETT_ID=" + this._iPeriodId.ToString(), "PETT");
			DateTime dtOriginalTo;
			
            // Requires exactly one period row; otherwise the user is warned and the method returns
            // false without touching ReportDataSet.
            if (dsPETT.Tables["PETT"].Rows.Count == 1)
            {
                _dtFrom = (DateTime)dsPETT.Tables["PETT"].Rows[0]["PETT_SDATE"];
                _dtTo = (DateTime)dsPETT.Tables["PETT"].Rows[0]["PETT_EDATE"];
				// Keeps the real period end for the title parameter before _dtTo is extended.
				dtOriginalTo = _dtTo;
				
				//Change date to end of month, for drilldown report
				int month = _dtTo.Month;
				// Steps one day at a time until the month changes, then backs up one day. An end
				// on the 12th of a 30-day month moves to the 1st of the next month and back to the
				// 30th. The time of day is kept.
				while (month == _dtTo.Month)
				{
					_dtTo = _dtTo.AddDays(1);
				}
				_dtTo = _dtTo.AddDays(-1);
            }
            else
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("The selected period is not valid", "Warning");
                return false;
            }

            // The title shows the stored period end, not the month end used by the queries.
            SetDiscreteParameterValue("dtToTitle", dtOriginalTo);

            string strQuery = "";
            GC.Collect();
            System.Threading.Thread.Sleep(500);
            DataSet dsReportData = new DataSet();
            // The GL path needs all three conditions: a company type starting with "1", a period
            // with a close date, and no GL01 rows at or before this period. Every other case uses
            // the enhanced query.
            if (User.sCompanyType.Substring(0, 1) == "1" && dsPETT.Tables["PETT"].Rows[0]["PETT_CLOSEDATE"] != DBNull.Value && dbCompany.GetRecordCount("GL01 WHERE GL01_PETT <= " + _iPeriodId.ToString()) == 0)
            {
                // whereBusinessCode returns a clause only for type 1 and whereBillingCycle only
                // for type 0, so at most one filter is passed. Both also set _CodeDesc.
                strQuery = GLQueryBuilder.BuildGLQuery(_dtFrom, _dtTo, _custFrom, _custTo, _iPeriodId, whereBusinessCode(), whereBillingCycle());
                dsReportData = dbCompany.GetDataSet(strQuery, "RevReb");

                //Trap for Deleted Invoice Account Codes
                string sConn = dbCompany.strConnect;
                // Replaces everything from the first "Timeout" to the end of the connection string
                // with Timeout=7200, so anything after that key is dropped. The new connection
                // string serves only the per-row stored procedure calls below.
                int idx = sConn.IndexOf("Timeout");
                string timeout = sConn.Substring(idx, sConn.Length - idx);
                sConn = sConn.Replace(timeout, "Timeout=7200");
                SqlConnection _con = new SqlConnection(sConn);
                _con.Open();
                // Each RevReb row gets gl_code and gl_desc from CodeDescGL, keyed by its trimmed
                // dm05_rectype.
                foreach (DataRow dr in dsReportData.Tables[0].Rows)
                {
                    CodeDescGL(dr, dr["dm05_rectype"].ToString().Trim(), _con);
                }
                _con.Close();
            }
            else
            {
                // The facility overload also receives the facility list and a true flag; both
                // overloads read the month-end _dtTo, not _dtFrom.
                if (_bByFacility)    // facility query 
                {
                    strQuery = GLQueryBuilder.BuildEnhancedGLQuery(_dtTo, _custFrom, _custTo, _iPeriodId, _sArrayCT, _sArrayBC, true, _strFacilities, _drilldown);
                    dsReportData = dbCompany.GetDataSet(strQuery, "RevReb");
                }
                else
                {
                    strQuery = GLQueryBuilder.BuildEnhancedGLQuery(_dtTo, _custFrom, _custTo, _iPeriodId, _sArrayCT, _sArrayBC, _drilldown);
                    dsReportData = dbCompany.GetDataSet(strQuery, "RevReb");
                }

            }
           
            

            // get the tax rec for that period
            string moreSQL = " declare @pettid int, @custfrom int, @custto int, @billcycle varchar(2000), @custtype varchar(2000)\r\n" +
            " set @pettid = " + _iPeriodId + " set @custfrom = " + _custFrom + " set @custto = " + _custTo + " set @billcycle = '" + _sArrayBC.Replace("'", "") + ",'\r\n" +
            " set @custtype = '" + _sArrayCT.Replace("'", "") + ",'\r\n" +
            "DECLARE @temp varchar(2000)\r\n\r\n" +
            "CREATE TABLE #CD17 (code char(2), PRIMARY KEY(code))        \r\n" +
            "CREATE TABLE #CD11 (ctype char(2), PRIMARY KEY(ctype))        \r\n\r\n" +
            "set @temp = @custtype\r\n" +
            "while (len(@temp) > 1)    \r\n" +
            "begin    \r\n" +
            "    insert into #cd11(ctype) values (substring(@temp, 1, charindex(',', @temp, 2) - 1))    \r\n" +
            "    set @temp = substring(@temp, charindex(',', @temp) + 1, len(@temp) - charindex(',', @temp))    \r\n" +
            "end    \r\n\r\n" +
            "set @temp = @billcycle\r\n" +
            "while (len(@temp) > 1)    \r\n" +
            "begin    \r\n" +
            "    insert into #CD17(code) values ( substring(@temp, 1, charindex(',', @temp, 2) - 1) )    \r\n" +
            "    set @temp = substring(@temp, charindex(',', @temp) + 1, len(@temp) - charindex(',', @temp))    \r\n" +
            "end      \r\n\r\n" +

            "select dm05ft.dm05ft_code, ISNULL(DM05ftd_amnt,dm05ft_amnt) AS DM05Ft_amnt, isnull(dm05ftd_qty, dm05ft_qty) as dm05ft_qty, cm20_desc, cm04_curr, case when (dm01_site>0) then bb.cd08_desc else aa.cd08_desc end as curr_desc from (SELECT * FROM dm05ft WHERE dm05ft_periodcloseid= @pettid )dm05ft LEFT OUTER JOIN DM05FTD ON DM05FTD_FTID = DM05FT_ID " +
            (TxCompanySettings.GLbyInvoiceFacility ? "" :
            "LEFT OUTER JOIN DM05L ON DM05L_ID = substring(DM05FTD_TRAN, 2, len(DM05FTD_TRAN) -1) AND left(DM05FTD_TRAN, 1) = 'L'\r\n" +
            "LEFT OUTER JOIN DM05Z ON DM05Z_ID = substring(DM05FTD_TRAN, 2, len(DM05FTD_TRAN) -1) AND left(DM05FTD_TRAN, 1) = 'Z'\r\n" +
            "LEFT OUTER JOIN LM02 ON DM05L_DTID = LM02_ID\r\n" +
            "LEFT OUTER JOIN MT02 ON DM05Z_REFN = MT02_REFR ") +
            " left outer join cm20 on cm20_code=dm05ft_code left outer join dm01 on dm01_id=dm05ft_link left outer join cm03 on dm01_cust=cm03_cust\r\n" +
           "                           INNER JOIN #CD11 ON CM03_CUSTTYPE = ctype  left outer join cm04 on cm04_cust=dm01_cust and cm04_site=dm01_site left outer join cm05 on cm05_cust = dm01_cust and cm05_site = dm05ft_ssit and cm05_serv = dm05ft_serv \r\n" +
           "                           LEFT OUTER JOIN #CD17 ON CM05_CYCL = code  left outer join cd08 aa on cm03_curr=aa.cd08_code left outer join cd08 bb on cm04_curr=bb.cd08_code \r\n" +
           "                           where dm01_cust>=@custfrom and  dm01_cust<= @custto and dm01_invc<>' O A ' AND (code is not null or CM05_CYCL IS NULL) ";
            // The batch above removes the quotes from each code list and appends a comma, so
            // 'A','B' becomes A,B, and the WHILE loops split that into rows A and B of #CD11 or
            // #CD17. Customer types must match through an inner join. Billing cycles pass if they
            // match or if CM05_CYCL is null. The facility column used here follows
            // TxCompanySettings.GLbyInvoiceFacility, the same setting that decided which joins
            // were added above.
            if (_bByFacility && !_bAllFac)
            {
                if (TxCompanySettings.GLbyInvoiceFacility)
                {
                    moreSQL += " AND ISNULL(DM01_FCTY, '') IN (" + _strFacilities + ") ";
                }
                else
                {
                    moreSQL += " AND ISNULL(LM02_DSTE, ISNULL(MT02_FCTY, '')) IN (" + _strFacilities + ") ";
                }
            }
            // The second half adds dm05c rows of record type FT for the period through their lf05h
            // header. These rows are filtered by customer range and #CD11 customer type only, with
            // no billing cycle filter.
            moreSQL += " union all  select dm05c_code as dm05ft_code, dm05c_amnt as dm05ft_amnt, dm05c_qty as dm05ft_qty, cm20_desc, cm03_curr, cd08_desc as curr_desc  from (SELECT * FROM dm05c where DM05C_RECTYPE = 'FT' and dm05c_periodcloseid= @pettid)dm05c  inner join lf05h on lf05h_id = dm05c_tickid   left outer join cm20 on cm20_code=dm05c_code  left outer join cm03 on lf05h_cust=cm03_cust \r\n" +
            "                INNER JOIN #CD11 ON CM03_CUSTTYPE = ctype left outer join cd08 on cm03_curr=cd08_code   where lf05h_cust>=@custfrom and  lf05h_cust<= @custto ";
            if (_bByFacility && !_bAllFac)
            {
                // Facility filter for the dm05c half, using the lf05h facility column.
                moreSQL += " AND LF05H_FCTY IN (" + _strFacilities + ") ";
            }
            // The temp tables are dropped in the same batch, after both selects have used them.
            moreSQL += " DROP TABLE #CD11 DROP TABLE #CD17 ";

            // Adds the result as table "dm05ft" to the dataset that already holds "RevReb".
            dbCompany.GetTableIntoDataSet(ref dsReportData, "dm05ft", moreSQL);

            // bDisplayTax is true only when the period returned at least one dm05ft row.
            bool bHasTax = true;
            if (dsReportData.Tables["dm05ft"].Rows.Count == 0)
            {
                bHasTax = false;
            }
            SetDiscreteParameterValue("bDisplayTax", bHasTax);

            //Get the account title
            DataView dvAcctTitle = dbCompany.GetDataView("SELECT * FROM CM23G LEFT OUTER JOIN CM24 ON CM23G_GLNU = CM24_CODE ORDER BY CM23G_INTE", "CM23G");
            // An empty name targets the main report, which is already the general ledger layout
            // when _bLedger is true. Otherwise the general ledger .rpt name matching the drilldown
            // choice receives the title parameters.
            string reportFile = "";
            if (!_bLedger)
            {
                if (_drilldown)
                    reportFile = "CrystalReport_GeneralLedger.rpt";
                else
                    reportFile = "CrystalReport_GeneralLedgerNoDrill.rpt";
            }
            // Exactly four CM23G rows, ordered by CM23G_INTE, map by position to receivable,
            // intercompany receivable, payable and intercompany payable. Any other count falls
            // back to fixed titles.
            if (dvAcctTitle.Count == 4)
            {
                SetDiscreteParameterValue("Receivable", dvAcctTitle[0]["CM24_CODE"].ToString() + " - " + dvAcctTitle[0]["CM24_DESC"].ToString(), reportFile);
                SetDiscreteParameterValue("IntercompReceivable", dvAcctTitle[1]["CM24_CODE"].ToString() + " - " + dvAcctTitle[1]["CM24_DESC"].ToString(), reportFile);
                SetDiscreteParameterValue("Payable", dvAcctTitle[2]["CM24_CODE"].ToString() + " - " + dvAcctTitle[2]["CM24_DESC"].ToString(), reportFile);
                SetDiscreteParameterValue("IntercompPayable", dvAcctTitle[3]["CM24_CODE"].ToString() + " - " + dvAcctTitle[3]["CM24_DESC"].ToString(), reportFile);
            }
            else
            {
                SetDiscreteParameterValue("Receivable", "Accounts Receivable", reportFile);
                SetDiscreteParameterValue("IntercompReceivable", "Intercompany Accounts Receivable", reportFile);
                SetDiscreteParameterValue("Payable", "Rebate Payable", reportFile);
                SetDiscreteParameterValue("IntercompPayable", "Intercompany Rebate Payable", reportFile);
            }
            // The report is bound to the filled dataset, which holds both the RevReb and dm05ft
            // tables.
            ReportDataSet = dsReportData;
            dsReportData = null;
            return true;
		}
        private void CodeDescGL(DataRow dr, string type, SqlConnection _con)
        {
            DataSet rsResult = dbCompany.ExecStoredProc("sp_GLCode", 
                "@TableType='" + type.Replace("'", "''") + "', @cm03_custtype='" + dr["cm04_bucd"].ToString().Replace("'", "''") + 
                "', @cm05_type='" + dr["cm05_type"].ToString().Replace("'", "''") + 
                "', @dm05_code='" + dr["dm05_code"].ToString().Replace("'", "''") + 
                "', @deferred='" + dr["deferred"].ToString().Replace("'", "''") + 
                "', @cp01_interco='" + dr["cp01_interco"].ToString().Replace("'", "''") + 
                "', @rebate='" + dr["rebate"].ToString().Replace("'", "''") + "'", 
                "glcode", _con);
            if (rsResult != null && rsResult.Tables["glcode"] != null 
                && rsResult.Tables["glcode"].Rows.Count >0)
            {
                dr["gl_code"] = rsResult.Tables["glcode"].Rows[0][0].ToString();
                dr["gl_desc"] = rsResult.Tables["glcode"].Rows[0][1].ToString();
            }
        }
        /// <summary>
        /// If _sArray has a comma after its first character, several codes were chosen: _CodeDesc
        /// becomes "Selected Codes" and "" is returned. Otherwise the text between the first and
        /// last quote is returned, so "('07')" gives 07.
        /// </summary>
        private string GetCode()
        {
            string strCode = "";
            if (_sArray.IndexOf(",") > 0)
            {
                _CodeDesc = "Selected Codes";
            }
            else
            {
                int iStart = _sArray.IndexOf("'");
                int iEnd = _sArray.LastIndexOf("'");

                strCode = _sArray.Substring(iStart + 1, iEnd - iStart - 1);
            }
            return strCode;
        }

        /// <summary>
        /// Only for report type 1. It returns a filter on the customer types in _sArray that also
        /// keeps rows with a null type. A single code also sets _CodeDesc from its TxCustomerType
        /// description.
        /// </summary>
        private string whereBusinessCode()
        {

            if (_nReportBy == 1)
            {
                string strCode = GetCode();
                if (!strCode.Equals(""))
                {
                    _CodeDesc = "Customer Type: " + ((TxCode)new TxCustomerType(strCode)).Description;
                }
                return " where cm03_custtype in " + _sArray + " or (cm03_custtype) is null ";
            }
            return "";
        }

        /// <summary>
        /// Only for report type 0. It returns a filter on the billing cycles in _sArray that also
        /// keeps rows with a null cycle. A single code also sets _CodeDesc from its cd17_desc.
        /// </summary>
        private string whereBillingCycle()
        {
            if (_nReportBy == 0)
            {
                string strCode = GetCode();
                if (!strCode.Equals(""))
                {
                    _CodeDesc = "Billing Cycle: " + dbCompany.ExecuteScalar("select cd17_desc from cd17 where cd17_code='" + strCode.Replace("'", "''") + "'", 3600);
                   
                }
               return " where cm05_cycl in " + _sArray + " or (cm05_cycl) is null ";
            }
            return "";

        }
    }
}
