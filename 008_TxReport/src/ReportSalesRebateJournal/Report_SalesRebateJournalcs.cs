/*
 * Builds one of several sales and revenue reports on top of the TxReport base class. Each
 * constructor picks a report template, an empty dataset and a file name, and stores the filters in
 * fields. CustomizeReport runs later: it sets the report parameters, runs the SQL from the private
 * query builders and puts the returned DataSet in ReportDataSet. _bAnalysis, _bRevByServiceType,
 * _bDetail and _bListing choose the mode. Period modes filter on _pettid and date-range modes
 * filter on _StartDate and _EndDate. Every mode adds an "Adjustments" table before the dataset is
 * handed over.
 */
using System;
using System.Linq;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace TxReport.ReportSalesRebateJournal

{
	public class	Report_SalesRebateJournalcs	:	TxReport.ReportBase.TxReport
	{ 
		#region Member variables
		/// <summary>
		/// Compared with the *_periodcloseid columns in the period queries. Constructors that take
		/// no pettid leave it at 0, so any period query they run filters on period 0.
		/// </summary>
		private int _pettid = 0;
		private DateTime _StartDate;
		private DateTime _EndDate;
        private bool _bDetail;
		private bool _bRevByServiceType;
        private bool _bSeparate;
		private bool _bAnalysis = false;
        /// <summary>
        /// When set, period queries keep only dm05_rtype 'A' rows, and date-range listings switch
        /// to the adjustment-only query at the end of GetSalesDataSetQuery.
        /// </summary>
        private bool _bOnlyInvoiceWithAdj;
		/// <summary>
		/// Chooses between the period path (false, filtered by _pettid) and the date-range path
		/// (true, filtered by _StartDate/_EndDate) in both the sales and the adjustment queries.
		/// </summary>
		private bool _bListing = false;
		/// <summary>
		/// Pasted straight after "in" in the listing queries, so it must already be a parenthesised
		/// SQL list, for example "('R','C')".
		/// </summary>
		private string _sCustTypeArray;
		/// <summary>
		/// -1 means no customer range. Only _startCust is tested, so _endCust matters only when
		/// _startCust is not -1, and both are then used as the inclusive bounds of a BETWEEN.
		/// </summary>
		private int _startCust = -1;
		private int _endCust = -1;
		/// <summary>
		/// A value of 1 makes GetRevenueAnalysisString spread period charges over lifts. The value
		/// is also passed to the analysis template as "ReportType".
		/// </summary>
		private int _RAreportType;
		/// <summary>
		/// Comma-separated list put inside SQL IN (...) clauses, so each item must already be a SQL
		/// literal. Starting as "" keeps the Length checks safe for constructors that never set it,
		/// and an empty value means no facility filter.
		/// </summary>
		private string sFacilities = "";
		#endregion
		#region Constructors

		//for cust report 
		public Report_SalesRebateJournalcs(int pettid, DateTime StartDate, DateTime EndDate, bool bDetail, bool bRevByServiceType, bool bOnlyInvoicesWithAdj, bool bSeparate)
		{
			// Three outcomes: without service-type grouping the V2 sales journal is used; with
			// grouping and detail, the revenue-by-service-type template; with grouping and no
			// detail, the summary template and its own dataset, which CustomizeReport fills with
			// "Preview" and "BreakDown" tables.
			if (!bRevByServiceType)
			{			
				CrystalReport = new CrystalReport_SalesRebateJournalV2();
				ReportDataSet = new Dataset_SalesRebateJournal();
				ReportFileName = "CrystalReport_SalesRebateJournalV2.rpt";
			}
			else
			{
				if (bDetail)
				{
					CrystalReport = new CrystalReport_RevenuebyServiceType();
					ReportDataSet = new Dataset_SalesRebateJournal();
					ReportFileName = "CrystalReport_SalesRebateJournalV2.rpt";
				}
				else
				{
					CrystalReport = new TxReport.ReportSummaryByServiceType.CrystalReport_SummaryByServiceType();
					ReportDataSet = new TxReport.ReportSummaryByServiceType.DataSet_SummaryByServiceType();
					ReportFileName = "CrystalReport_SummaryByServiceType.rpt";
				}
			}

			// Default flag, orientation and top margin are the same in every sales-journal
			// constructor. Only the analysis constructor uses a different default flag and
			// landscape.
			bDefaultReport = TxReport.ReportBase.CustReport.bDefault_ReportSalesRebateJournal;
			ReportOrientation = TxReport.ReportBase.TxReportOrientation.Portrait;
            TopMargin = 500;
			_pettid = pettid;

			_StartDate = StartDate;
			_EndDate = EndDate;
			_bDetail = bDetail;
			_bRevByServiceType = bRevByServiceType;
            _bOnlyInvoiceWithAdj = bOnlyInvoicesWithAdj;
			_bSeparate = bSeparate;
			// Period mode. The adjustment query and the sales query are both keyed on _pettid
			// here.
			_bListing = false;
		}

		//natural constructor op. sales listing
		public Report_SalesRebateJournalcs(DateTime StartDate, DateTime EndDate, bool bDetail, bool bRevByServiceType, bool bOnlyInvoicesWithAdj, bool bSeparate, string sCustTypeArray)
		{	
			// Date-range sales listing with no customer range (both bounds stay -1) and no
			// facility filter (sFacilities stays "").
			CrystalReport = new CrystalReport_SalesRebateJournalV2();
			ReportDataSet = new Dataset_SalesRebateJournal();
			ReportFileName = "CrystalReport_SalesRebateJournalV2.rpt";

			bDefaultReport = TxReport.ReportBase.CustReport.bDefault_ReportSalesRebateJournal;
			ReportOrientation = TxReport.ReportBase.TxReportOrientation.Portrait;
			TopMargin = 500;
	
			_StartDate = StartDate;
			_EndDate = EndDate;
			_bDetail = bDetail;
			_bRevByServiceType = bRevByServiceType;
			_bOnlyInvoiceWithAdj = bOnlyInvoicesWithAdj;
			_bSeparate = bSeparate;
			_sCustTypeArray = sCustTypeArray;
			_bListing = true;
		}

		/// <summary>
		/// Same listing as the previous constructor, but limited to customers whose dm01_cust lies
		/// between startCust and endCust.
		/// </summary>
		public Report_SalesRebateJournalcs(DateTime StartDate, DateTime EndDate, bool bDetail, bool bRevByServiceType, bool bOnlyInvoicesWithAdj, bool bSeparate, string sCustTypeArray, int startCust, int endCust)
		{	
			CrystalReport = new CrystalReport_SalesRebateJournalV2();
			ReportDataSet = new Dataset_SalesRebateJournal();
			ReportFileName = "CrystalReport_SalesRebateJournalV2.rpt";

			bDefaultReport = TxReport.ReportBase.CustReport.bDefault_ReportSalesRebateJournal;
			ReportOrientation = TxReport.ReportBase.TxReportOrientation.Portrait;
			TopMargin = 500;
	
			_StartDate = StartDate;
			_EndDate = EndDate;
			_startCust = startCust;
			_endCust = endCust;
			_bDetail = bDetail;
			_bRevByServiceType = bRevByServiceType;
			_bOnlyInvoiceWithAdj = bOnlyInvoicesWithAdj;
			_bSeparate = bSeparate;
			_bListing = true;
			_sCustTypeArray = sCustTypeArray;
		}

		// new customer listing
		public Report_SalesRebateJournalcs(DateTime StartDate, DateTime EndDate, bool bDetail, bool bOnlyInvoicesWithAdj, bool bSeparate, string sCustTypeArray, int startCust, int endCust, string facilities, bool bListing)
		{	
			// Service-type grouping is always off here. The caller chooses listing or period mode
			// through bListing, and because no pettid is taken, period mode filters on period 0.
			CrystalReport = new CrystalReport_SalesRebateJournalV2();
			ReportDataSet = new Dataset_SalesRebateJournal();
			ReportFileName = "CrystalReport_SalesRebateJournalV2.rpt";

			bDefaultReport = TxReport.ReportBase.CustReport.bDefault_ReportSalesRebateJournal;
			ReportOrientation = TxReport.ReportBase.TxReportOrientation.Portrait;
			TopMargin = 500;
	
			_StartDate = StartDate;
			_EndDate = EndDate;
			_startCust = startCust;
			_endCust = endCust;
			_bDetail = bDetail;
			_bRevByServiceType = false;
			_bOnlyInvoiceWithAdj = bOnlyInvoicesWithAdj;
			_bSeparate = bSeparate;
			_bListing = bListing;
			_sCustTypeArray = sCustTypeArray;
			sFacilities = facilities;
		}

		//natural constructor
        public Report_SalesRebateJournalcs(int pettid, DateTime StartDate, DateTime EndDate, bool bDetail, bool bOnlyInvoicesWithAdj, bool bSeparate, string facilities)
		{	
			// Period sales journal limited to the given facilities. Service-type grouping is
			// always off and _bListing is false.
			CrystalReport = new CrystalReport_SalesRebateJournalV2();
			ReportDataSet = new Dataset_SalesRebateJournal();
			ReportFileName = "CrystalReport_SalesRebateJournalV2.rpt";

			bDefaultReport = TxReport.ReportBase.CustReport.bDefault_ReportSalesRebateJournal;
			ReportOrientation = TxReport.ReportBase.TxReportOrientation.Portrait;
			TopMargin = 500;
			_pettid = pettid;
	
			_StartDate = StartDate;
			_EndDate = EndDate;
            _bDetail = bDetail;
			_bRevByServiceType = false;
            _bOnlyInvoiceWithAdj = bOnlyInvoicesWithAdj;
			_bSeparate = bSeparate;
			_bListing = false;
			sFacilities = facilities;
		}

		// rev analysis
		public Report_SalesRebateJournalcs(DateTime StartDate, DateTime EndDate, int reportType)
		{
			// Revenue analysis. _bListing is true so that adjustments are read by date range, and
			// _bAnalysis sends CustomizeReport to GetRevenueAnalysisString. Customer and facility
			// filters are not used.
			CrystalReport = new CrystalReport_RevenueAnalysis();
			ReportFileName = "CrystalReport_RevenueAnalysis.rpt";
			ReportDataSet = new Dataset_SalesRebateJournal();

			bDefaultReport = TxReport.ReportBase.CustReport.bDefault_ReportRevenueAnalysis;
			TopMargin = 500;
			ReportOrientation = TxReport.ReportBase.TxReportOrientation.Landscape;
			_StartDate = StartDate;
			_EndDate = EndDate;
			_bListing = true;
			_bAnalysis = true;
			_bOnlyInvoiceWithAdj = false;
			_RAreportType = reportType;
		}
		#endregion
		#region CustomizeReport
		/// <summary>
		/// Called after construction. It pushes parameters into the template, then replaces
		/// ReportDataSet with a newly queried DataSet. Parameter names must match those defined in
		/// the chosen .rpt template, because each branch sets only the parameters its template
		/// declares. Returns true on every path that completes; database errors are not caught
		/// here.
		/// </summary>
		public override bool CustomizeReport()
		{
			bool bMulti = true;
            
			// Substring(0, 2) throws if sCompanyType is shorter than two characters. ShowSite
			// becomes false only for type "01" when the report is not grouped by service type.
			if ((MelveZo.User.sCompanyType.Substring(0, 2) == "01") && !_bRevByServiceType) //for corporate company type; do not display site information
			{
				bMulti = false;
			}

			SetDiscreteParameterValue("CompanyName", (object)(new TxObjects.TxCompany(true)).Name.Trim());
			SetDiscreteParameterValue("LoginUser", (object)MelveZo.User.strUserId);
			// The summary service-type template takes one preformatted DateRange string with taxes
			// hidden, while the other templates take StartDate and EndDate as date values.
			if (_bRevByServiceType && !_bDetail)
			{
				SetDiscreteParameterValue("DateRange", _StartDate.ToShortDateString() + " - " + _EndDate.ToShortDateString());
				SetDiscreteParameterValue("ShowTaxes", false);
			}
			else
			{
				SetDiscreteParameterValue("StartDate", _StartDate);
				SetDiscreteParameterValue("EndDate", _EndDate);
			}

			// Sales journal and listing only: these flags, the title and the facility caption are
			// parameters of the V2 template and are not set for the analysis or service-type
			// templates.
			if (!_bAnalysis && !_bRevByServiceType)
			{
				SetDiscreteParameterValue("bDetail", _bDetail);
				SetDiscreteParameterValue("bSeparate", _bSeparate);
				SetDiscreteParameterValue("ShowSite", bMulti);
				if (_bListing)
					SetDiscreteParameterValue("Report Title", "Sales Listing");
				else
					SetDiscreteParameterValue("Report Title", "Sales Journal");

				string facilities = "";
				// The number of comma-split pieces minus one is compared with the LM01 row count.
				// For example, "A,B,C," splits into 4 pieces, giving 3; if LM01 holds 3 rows the
				// caption reads "All Facilities". An empty list leaves the caption blank.
				if (sFacilities.Length > 0)
				{
					string[] sFac = sFacilities.Split(',');
					if (dbCompany.GetRecordCount("LM01") != (sFac.Length - 1)) //subtract 1 because of the ,
						facilities = "Selected Facilities: " + sFacilities;
					else
						facilities = "All Facilities";
				}
				
				SetDiscreteParameterValue("Facilities", facilities);
			}
			else if (_bAnalysis)
			{
				SetDiscreteParameterValue("ReportType", _RAreportType);
			}
            
			//	Show the currency or not - true if more than one currency set
			bool showCurr = false;
			// Counts the rows in cd08. Any count above 1 turns on DisplayCurrency, which only the
			// sales templates receive. The (int) cast relies on count(*) coming back as an int.
			string queryCurr = "select count(*) from cd08";
			DataTable dtc = dbCompany.GetDataSet(queryCurr, "cd08").Tables[0];
			int rowsc = (int)dtc.Rows[0][0];
			if (rowsc > 1)
			{
				showCurr = true;
			}
			if (!_bAnalysis && !_bRevByServiceType)
				SetDiscreteParameterValue("DisplayCurrency", showCurr);

			// Analysis is tested before the service-type flags. The detailed service-type query
			// fills "Sales", and the summary fills "Preview" and then adds "BreakDown" to the same
			// DataSet.
			DataSet ds = new DataSet();
			if (!_bAnalysis && !_bRevByServiceType)
				ds = dbCompany.GetDataSet(GetSalesDataSetQuery(), "Sales", 3600);
			else if (_bAnalysis)
				ds = dbCompany.GetDataSet(GetRevenueAnalysisString(), "Sales");
			else if(_bDetail)
				ds = dbCompany.GetDataSet(GetDetailsRevByServType(), "Sales", 3600);
			else
			{
				ds = dbCompany.GetDataSet(GetSummaryRevByServTypeQuery(), "Preview", 3600);
				dbCompany.GetTableIntoDataSet(ref ds, "BreakDown", GetSummaryBreakdownQuery());
			}

			// get adjustments
            string queryAdj = "";
			
			// Period mode reads the type-'A' rows of this period. Date-range mode reads type-'A'
			// rows whose dm05_rdate falls inside the inclusive day range and can also apply the
			// customer range. ToShortDateString follows the current culture, so the SQL date
			// literals depend on the server accepting that format.
			if (!_bListing)
				queryAdj = " select dm01_id, cd02_desc as Reason, dm05_amnt as Amount, dm01_pble from \r\n" +
									" (select * from vdm05 where dm05_periodcloseid=" + _pettid + " and dm05_rtype='A'  ) dm05 \r\n" +
									" left outer join cd02 on cd02_code=dm05_adjr and cd02_type='A' \r\n" +
									" left outer join dm01 on dm01.dm01_id=dm05_link ";
			else
			{
                string customer = "";
                if (_startCust != -1)
                customer = " where dm01_cust between " + _startCust.ToString() + " and " + _endCust.ToString();
				queryAdj = "select dm01_id, cd02_desc as Reason, dm05_amnt as Amount, dm01_pble, dm05_rdate from   \r\n" +
                                    "(select * from vdm05 where dm05_rdate >= '" + _StartDate.ToShortDateString() + " 00:00:00'  and dm05_rdate <= '" + _EndDate.ToShortDateString() + " 23:59:59' and dm05_rtype='A' ) dm05\r\n" +
									"left outer join dm01 on dm05_link= dm01.dm01_id\r\n" +
									"left outer join cd02 on cd02_code=dm05_adjr and cd02_type='A' " + customer;
			}
						
			// The adjustments table is added in every mode, including the analysis and
			// service-type reports, before the DataSet replaces the one created by the
			// constructor.
			dbCompany.GetTableIntoDataSet(ref ds, "Adjustments", queryAdj);
										
            this.ReportDataSet = ds;	
			
			return true;
		}
		#endregion

		#region GetSummaryBreakdownQuery
		/// <summary>
		/// Returns one SQL batch. It fills a temp table with the period's rows of four charge kinds
		/// (A, B, L, Z), each with a description from its own lookup table, leaving out Z rows
		/// whose reference starts with "~~". Two grouped selects follow, then the temp table is
		/// dropped, so the batch must run on a single connection.
		/// </summary>
		private string GetSummaryBreakdownQuery()
		{
			string query = " declare @period int set @period = " + _pettid +" \r\n" +
							" CREATE TABLE #vDM05tmp_tbl (DM05_RECTYPE varchar(2), DM05_LINK int, DM05_AMNT decimal(18,2), DM05_CODE varchar(2), DM05_DESC varchar(50)) \r\n" +
							" INSERT INTO #vDM05tmp_tbl \r\n" +
							" SELECT 'A' AS DM05_RECTYPE, DM05A_LINK AS DM05_LINK, DM05A_AMNT AS DM05_AMNT, DM05A_CODE AS DM05_CODE, CM12_DESC AS DM05_DESC  \r\n" +
							" FROM (SELECT * FROM DM05A WHERE DM05A_PERIODCLOSEID = @period)A\r\n" +
							" LEFT OUTER JOIN cm12 ON DM05A_CODE = CM12_CODE \r\n" +
							" UNION ALL \r\n" +
							" SELECT 'B' AS DM05_RECTYPE, DM05B_LINK AS DM05_LINK, DM05B_AMNT AS DM05_AMNT, DM05B_CODE AS DM05_CODE, CM12_DESC AS DM05_DESC  \r\n" +
							" FROM (SELECT * FROM DM05B WHERE DM05B_PERIODCLOSEID = @period)B\r\n" +
							" LEFT OUTER JOIN cm12 ON DM05B_CODE = CM12_CODE \r\n" +
							" UNION ALL \r\n" +
							" SELECT  'L' AS DM05_RECTYPE, DM05L_LINK AS DM05_LINK, DM05L_AMNT AS DM05_AMNT, DM05L_CODE AS DM05_CODE, LM04_DESC AS DM05_DESC\r\n" +
							" FROM (SELECT * FROM DM05L WHERE DM05L_PERIODCLOSEID = @period)L\r\n" +
							" LEFT OUTER JOIN lm04 ON DM05L_CODE = LM04_CODE \r\n" +
							" UNION ALL \r\n" +
							" SELECT 'Z' AS DM05_RECTYPE, DM05Z_LINK AS DM05_LINK, DM05Z_AMNT AS DM05_AMNT, DM05Z_CODE AS DM05_CODE, MT00_DESC AS DM05_DESC \r\n" +
							" FROM (SELECT * FROM DM05Z WHERE DM05Z_PERIODCLOSEID = @period and DM05Z_REFN not like '~~%')Z\r\n" +
							" LEFT OUTER JOIN MT00 ON DM05Z_CODE = MT00_CODE ";

			// The first half gives one row per kind and description, with the amount in [Activity
			// Total] and a null [Service Total]. The second half gives one total row per kind.
			// Groups that sum to zero are dropped. Ordering by [Service Total] places the null
			// activity rows before the total rows.
			query +=  " select (case dm05_rectype when 'A' then 'Service Charges' " +
							"	when 'B' then 'Period Charges' " +
							"	when 'L' then 'Disposal Charges' " +
							"	when 'Z' then 'Miscellaneous Charges' " +
							"	when 'FT' then 'Flat Rate Taxes' " +
							"end) as [Service], dm05_desc as [Activity], sum(isnull(dm05_amnt, 0)) as [Activity Total], null as [Service Total] " +
							"from #vdm05tmp_tbl " +
							"group by dm05_rectype, dm05_desc having sum(isnull(dm05_amnt, 0)) <> 0 " +
							"union all " +
							"select (case dm05_rectype when 'A' then 'Service Charge Total' " +
							"	when 'B' then 'Period Charge Total' " +
							"	when 'L' then 'Disposal Charge Total' " +
							"	when 'Z' then 'Miscellaneous Charge Total' " +
							"	when 'FT' then 'Flat Rate Taxes Total' " +
							"end) as [Service], null as [Activity], null as [Activity Total], sum(isnull(dm05_amnt, 0)) as [Service Total] " +
							"from #vdm05tmp_tbl " +
							"group by dm05_rectype having sum(isnull(dm05_amnt, 0)) <> 0 " +
							"order by [Service Total] " +
							"DROP TABLE #vdm05tmp_tbl ";
			return query;
		}
		#endregion

		#region GetSummaryRevByServTypeQuery
		/// <summary>
		/// Places each charge kind in its own column: an A row of 50 contributes 50 to AMOUNTA and
		/// to AMOUNT and 0 elsewhere. Site and service come from SM01 (by date, route, sequence),
		/// CM19 (by rate id), LM02 or MT02. CM05 and CD05 then map customer, site and service to a
		/// service type, and rows are summed per type description.
		/// </summary>
		private string GetSummaryRevByServTypeQuery()
		{
			// Rows whose service type cannot be resolved are grouped under a null description,
			// shown as 'NO SERVICE TYPE'. Taxes is a constant 0, consistent with ShowTaxes being
			// set to false for this template.
			string query = " declare @period int set @period = " + _pettid +" \r\n" + 
                     " select IsNull(CD05_DESC, 'NO SERVICE TYPE') as [Service Type], \r\n" +
                    "AMOUNTA AS [Service], AMOUNTB AS [Period], AMOUNTL as [Disposal], AMOUNTZ AS [Misc], \r\n" +
                    "0 AS [Taxes], AMOUNT AS [Total], CD05_ACTIVE AS [Active] \r\n" +
					"FROM (SELECT CD05_DESC, CD05_ACTIVE, SUM(AMOUNTA) AS AMOUNTA, SUM(AMOUNTB) AS AMOUNTB, SUM(AMOUNTL) AS AMOUNTL, SUM(AMOUNTZ) AS AMOUNTZ, SUM(AMOUNT) AS AMOUNT \r\n" +
					"FROM (SELECT DM05A_LINK AS DM05_LINK, SM01_SITE AS DM05_SSIT, SM01_SERV AS DM05_SERV, IsNull(DM05A_AMNT,0) AS AMOUNTA, 0.00 AS AMOUNTB, 0.00 AS AMOUNTL, 0.00 AS AMOUNTZ, 0.00 AS AMOUNTFT, IsNull(DM05A_AMNT,0) AS AMOUNT \r\n" +
					"FROM (SELECT * FROM DM05A WHERE DM05A_PERIODCLOSEID = @period)A\r\n" +
					"LEFT OUTER JOIN SM01 ON DM05A_TDTE = SM01_DATE AND DM05A_ROUT = SM01_ROUT AND DM05A_SEQU = SM01_SEQU \r\n" +
					"UNION ALL \r\n" +
					"SELECT DM05B_LINK AS DM05_LINK, CM19_SITE AS DM05_SSIT, CM19_SERV AS DM05_SERV, 0.00 AS AMOUNTA, IsNull(DM05B_AMNT,0) AS AMNTB, 0.00 AS AMOUNTL, 0.00 AS AMOUNTZ, 0.00 AS AMOUNTFT, IsNull(DM05B_AMNT,0) AS AMOUNT \r\n" +
					"FROM (SELECT * FROM DM05B WHERE DM05B_PERIODCLOSEID = @period)B\r\n" +
					"LEFT OUTER JOIN CM19 ON DM05B_ARATEID = CM19_ID\r\n" +
					"UNION ALL \r\n" +
					"SELECT DM05L_LINK AS DM05_LINK, LM02_SITE AS DM05_SSIT, LM02_SERV AS DM05_SERV, 0.00 AS AMOUNTA, 0.00 AS AMOUNTB, IsNull(DM05L_AMNT,0) AS AMOUNTL, 0.00 AS AMOUNTZ, 0.00 AS AMOUNTFT, IsNull(DM05L_AMNT,0) AS AMOUNT \r\n" +
					"FROM (SELECT * FROM DM05L WHERE DM05L_PERIODCLOSEID = @period)L\r\n" +
					"LEFT OUTER JOIN LM02 ON DM05L_DTID = LM02_ID\r\n" +
					"UNION ALL \r\n" +
					"SELECT DM05Z_LINK AS DM05_LINK, MT02_SITE AS DM05_SSIT, MT02_SERV AS DM05_SERV, \r\n" +
					"0.00 AS AMOUNTA, 0.00 AS AMOUNTB, 0.00 AS AMOUNTL, IsNull(DM05Z_AMNT,0) AS AMOUNTZ, 0.00 AS AMOUNTFT, IsNull(DM05Z_AMNT,0) AS AMOUNT \r\n" +
					"FROM (SELECT * FROM DM05Z WHERE DM05Z_PERIODCLOSEID = @period and DM05Z_REFN not like '~~%')Z\r\n" +
					"LEFT OUTER JOIN MT02 ON DM05Z_REFN = MT02_REFR\r\n" +
					")DM\r\n" +
					"LEFT OUTER JOIN DM01 ON DM05_LINK = DM01_ID\r\n" +
					"LEFT OUTER JOIN CM05 ON DM01_CUST = CM05_CUST AND DM05_SSIT = CM05_SITE AND DM05_SERV = CM05_SERV\r\n" +
					"LEFT OUTER JOIN CD05 ON CD05_CODE = CM05_TYPE\r\n" +
					"GROUP BY CD05_DESC, CD05_ACTIVE)A ORDER BY  [Service Type] ";


			return query;
		}
		#endregion		

		#region GenerateWhere
		/// <summary>
		/// For type "A" and list "(1,2)" this returns "and dm05A_link in (1,2) ". A blank list
		/// returns "" so no filter is added, and a null list throws on Trim.
		/// </summary>
		private string GenerateWhere(string type, string sArrayAdj)
		{
			if (sArrayAdj.Trim().Length > 0)
			{
				return "and dm05" + type + "_link in " + sArrayAdj + " ";
			}
			else
				return "";
		}
		#endregion

		#region GetInvoiceWithAdj
		/// <summary>
		/// Builds a parenthesised id list from rows where any of the five adjustment columns is
		/// nonzero. For ids 12 and 40 the result is "(12,40 )". Convert.ToInt32 rounds decimals, so
		/// an adjustment of 0.4 counts as zero, and a DBNull value throws.
		/// </summary>
		private string GetInvoiceWithAdj(DataTable dtDm01)
		{
			string s = "(";
			foreach (DataRow dr in dtDm01.Rows)
			{
				if ((Convert.ToInt32(dr["AdjLifts"]) != 0) || (Convert.ToInt32(dr["AdjPeriod"]) != 0) || 
					(Convert.ToInt32(dr["AdjDisposal"]) != 0) || (Convert.ToInt32(dr["AdjMisc"]) != 0) ||
					(Convert.ToInt32(dr["AdjTax"]) != 0))
				{
					s = s + dr["dm01_id"].ToString() + ",";
				}
			}

			//	Remove the last comma.
			int intComma = s.LastIndexOf(",");

			//  Handle no data case
			if (intComma < 0)
				return "";

			s = s.Substring(0, intComma);

			s += " )";

			return s;
		}
		#endregion

		#region TaxSalesPurchaseFlag
		/// <summary>
		/// Sets bDisplayTaxSales or bDisplayTaxPurchase to whether any dm05ft tax row exists for
		/// invoices dated in the range. Rows with dm01_pble 'X' count as purchases and all others
		/// as sales. sInvoiceWithAdjArray is appended raw, so it must be empty or begin with "and",
		/// as GenerateWhere produces.
		/// </summary>
		private void TaxSalesPurchaseFlag(bool bSales, string sInvoiceWithAdjArray)
		{			
			string where = "";
			
			//getting tax Sales or Tax Purchases
			if (bSales)
				where = " and dm01_pble!='X'";
			else
				where = " and dm01_pble='X'";

			string queryTax = " select dm05ft.*, dm01.*, cm20_desc, cm04_curr, case when (dm01_site>0) then bb.cd08_desc else aa.cd08_desc end as curr_desc " +
							" from dm05ft left outer join cm20 on cm20_code=dm05ft_code " +
							" left outer join dm01 on dm01_id=dm05ft_link " +
							" left outer join cm03 on dm01_cust=cm03_cust " +
							" left outer join cm04 on cm04_cust=dm01_cust and cm04_site=dm01_site " +
							" left outer join cd08 aa on cm03_curr=aa.cd08_code " +
							" left outer join cd08 bb on cm04_curr=bb.cd08_code " +
							" where dm01_date>='" + _StartDate.ToShortDateString() + "' and dm01_date<='" + _EndDate.ToShortDateString() + "'" +
							sInvoiceWithAdjArray +
							" and dm01_invc!=' O A '" + where; //this is to ignore the reversal header

			// Only the row count is used; the selected columns are not read.
			DataTable dtTax = dbCompany.GetDataSet(queryTax, "a").Tables[0];
			bool bDisplay = false;
			if (dtTax.Rows.Count > 0)
				bDisplay = true;
			
			if (bSales)
				SetDiscreteParameterValue("bDisplayTaxSales", bDisplay);
			else
				SetDiscreteParameterValue("bDisplayTaxPurchase", bDisplay);
		}
		#endregion

		#region GetSalesDataSetQuery
		/// <summary>
		/// Builds the sales query for the V2 template. Every UNION ALL branch must list the same
		/// number of columns in the same order, because names come from the first select: a column
		/// added in one branch must be added to all of them. The null placeholder columns keep this
		/// layout in line with the adjustment-only query at the end, which fills them.
		/// </summary>
		private string GetSalesDataSetQuery()
		{
			string query = "";
			string customerJoinCriteria = "";
			string ticketCustomerCriteria = "";
            string facilities = "";

            // Unlike the caption logic in CustomizeReport, this pastes sFacilities unchanged into
            // IN (...); a null facility becomes '' through ISNULL.
            if (sFacilities != "")
            {
                facilities = " AND ISNULL(DM01_FCTY, '') IN (" + sFacilities + ") ";
            }

			// The customer range applies only in listing mode. The same bounds are checked on
			// invoices (dm01_cust) and on ticket headers (LF05H_CUST).
			if (_bListing && _startCust != -1)
			{
				customerJoinCriteria = " and dm01_cust between " + _startCust.ToString() + " and " + _endCust.ToString();
				ticketCustomerCriteria = " WHERE LF05H_CUST between " + _startCust.ToString() + " and " + _endCust.ToString();
			}

			// code_desc takes its text from the lookup table that matches the record type (cm12
			// for A and others, cm20 for FT, lm04 for L, mt00 for Z). rectype_desc puts every type
			// other than FT, L and Z in "Activities".
			query = " select  case when (dm05_rectype='A') then (select cm12_desc from cm12 where cm12_code=dm05_code) else\r\n" +
								"( case when (dm05_rectype='FT') then (select cm20_desc from cm20 where cm20_code=dm05_code) else\r\n" +
								"( case when (dm05_rectype='L') then (select lm04_desc from lm04 where lm04_code=dm05_code) else\r\n" +
								"( case when (dm05_rectype='Z') then (select mt00_desc from mt00 where mt00_code=dm05_code) else\r\n" +
								"(select cm12_desc from cm12 where cm12_code=dm05_code) end ) end) end) end as code_desc, \r\n" +
								"case when (dm05_rectype='FT') then 'Taxes' else ( case when (dm05_rectype='L') then 'Disposal' else \r\n" +
								"( case when (dm05_rectype='Z') then 'Miscellaneous' else 'Activities' end) end)  end as rectype_desc,  \r\n" +
								"dm01.dm01_id, dm01.dm01_cust, dm01.dm01_site, dm01.dm01_invc, dm01.dm01_date, 0 as dm01_amnt, dm01.dm01_pble, \r\n" +
								"dm05_rectype, dm05_link, dm05_amnt, dm05_qty, dm05_desc, dm05_code, dm05_rtype, dm05_refn,\r\n" +
								"null as cd05_desc, isnull(cm03_curr, '') as cm03_curr,\r\n" +
								"A.cd08_desc as cm03CurrDesc, isnull(cm04_curr, '') as cm04_curr, B.cd08_desc as cm04CurrDesc, \r\n" +
								"cm03_custtype, cd11_desc, case when (dm01_ssit>0) then cm04_name else cm03_name end as custname,\r\n" +
								"null as rm08_name, null as dm05_rout, null as cm05_qty, null as cm05_size, null as lm02_damt ";

			// sales journal for a closing period
			if (!_bListing)
			{
				// The normal period journal keeps nonzero A, L, B and FT rows and Z rows of type
				// 'C' (except "~~" references) or type 'A'. Invoice number ' O A     ' is excluded
				// in every branch.
				if (!_bOnlyInvoiceWithAdj)
				{
					query += " from  (select * from vDm05 where dm05_amnt <> 0.00 and dm05_periodcloseid=" + _pettid + " and ( (dm05_rectype='Z' and left(dm05_refn,2) <> '~~' and dm05_rtype = 'C')  or (dm05_rectype='Z' and dm05_rtype = 'A') or (dm05_rectype in('A', 'L', 'B', 'FT'))) ) vdm05 \r\n" +
						" inner join (select * from Dm01 where dm01_invc<>' O A     '" + facilities + ")dm01 on dm05_link =dm01_id ";
				}
				else
				{
					// Only-adjustments period journal: only nonzero rows of type 'A' for the
					// period.
					query += "from  (select * from vDm05 where dm05_amnt <> 0.00 and dm05_periodcloseid=" + _pettid + " and dm05_rtype = 'A' ) vdm05 \r\n" +
						" inner join (select * from Dm01 where dm01_invc<>' O A     '" + facilities + ")dm01 on dm05_link =dm01_id ";
				}
			}
			else
			{
				// sales listing for a date range
				query += "from  (select * from dm01 where dm01_invc!=' O A     ' and dm01_date >= '" + _StartDate.ToShortDateString() + "' and dm01_date<= '" + _EndDate.ToShortDateString() + "' " + customerJoinCriteria + facilities + ")dm01";
				// Listing mode starts from invoices in the date range and keeps nonzero type 'C'
				// rows. Type 'A' rows are added by a separate union filtered on their own
				// dm05_rdate.
				query += " inner join (select * from vDm05 where dm05_amnt <> 0.00 and dm05_rtype = 'C' and ( (dm05_rectype='Z' and left(dm05_refn,2) <> '~~')  or (dm05_rectype in('A', 'L', 'B', 'FT'))) ) vdm05  on dm05_link = dm01_id";
			}

			if (!_bListing)
			{
				query += " \r\n" +
					"left outer join cm04 on dm01.dm01_cust=cm04_cust and dm05_ssit = cm04_site\r\n" +
					"left outer join cm03 on dm01.dm01_cust=cm03_cust\r\n" +
					"left outer join cd11 on cd11_code=cm03_custtype\r\n" +
					"left outer join cd08 as A on A.cd08_code=cm03_curr\r\n" +
					"left outer join cd08 as B on B.cd08_code=cm04_curr\r\n" +
					"left outer join lm02 on dm05_dtid = lm02_id ";

				if (!_bOnlyInvoiceWithAdj)
				{
					// ticket charges of the period
					query = query + "union all \r\n" +
						"select  CASE WHEN DM05C_RECTYPE = 'FT' THEN CM20_DESC ELSE CASE WHEN DM05C_RECTYPE = 'L' THEN LM04_DESC ELSE MT00_DESC END END as code_desc, \r\n" +
						"case when (dm05C_rectype='FT') then 'Taxes' else case when (dm05C_rectype='L') then 'Disposal' else \r\n" +
						"case when (dm05C_rectype='Z') then 'Miscellaneous' end  end end as rectype_desc, LF05H_ID AS DM01_ID, LF05H_CUST, 0, '*T*'+ LF05H_FCTY + ' ' + RIGHT('         ' + CAST(LF05H_NUMB as varchar(10)), 10) AS DM01_INVC, DM05C_TDTE, 0 as dm01_amnt, ' ', \r\n" +
						"dm05C_rectype, DM05C_TICKID, dm05C_amnt, dm05C_qty, '', dm05C_code, 'C', dm05C_refr, null as cd05_desc, isnull(cm03_curr, '') as cm03_curr,\r\n" +
						"cd08_desc as cm03CurrDesc, '' as cm04_curr, '' as cm04CurrDesc, cm03_custtype, cd11_desc,  cm03_name as custname,\r\n" +
						"null as rm08_name, null as dm05_rout, null as cm05_qty, null as cm05_size, null as lm02_damt\r\n" +
						"from  (select * from DM05C where dm05C_periodcloseid = " + _pettid + ") vdm05 \r\n" +
						"INNER JOIN LF05H ON LF05H_ID = DM05C_TICKID \r\n" +
						"left outer join cm03 on LF05H_CUST = cm03_cust\r\n" +
						"left outer join cd11 on cd11_code = cm03_custtype\r\n" +
						"left outer join cd08 on cd08_code = cm03_curr\r\n" +
						"LEFT OUTER JOIN CM20 ON DM05C_CODE = CM20_CODE AND DM05C_RECTYPE = 'FT'\r\n" +
						"LEFT OUTER JOIN LM04 ON DM05C_CODE = LM04_CODE AND DM05C_RECTYPE = 'L'\r\n" +
						"LEFT OUTER JOIN MT00 ON DM05C_CODE = MT00_CODE AND DM05C_RECTYPE = 'Z'";

					// The ticket branch has no WHERE of its own, so the facility filter is added
					// as one after its last join.
					if (sFacilities.Length > 0)
					{
						query = query + " WHERE LF05H_FCTY IN (" + sFacilities + ") ";
					}
				}
			}
			else
			{
				// The listing's customer-type filter is an inner join on cm03, so invoices whose
				// customer is missing from cm03 or has another type are dropped.
				query += " left outer join cm04 on dm01.dm01_cust=cm04_cust and dm05_ssit = cm04_site\r\n" +
					" inner join ";
				query = query + " (select * from cm03 where cm03_custtype in " + _sCustTypeArray + ")";
				query = query + " cm03 on dm01.dm01_cust=cm03_cust\r\n" +
					" left outer join cd11 on cd11_code=cm03_custtype\r\n" +
					" left outer join cd08 as A on A.cd08_code=cm03_curr\r\n" +
					" left outer join cd08 as B on B.cd08_code=cm04_curr\r\n" +
					" left outer join lm02 on dm05_dtid = lm02_id\r\n" +
					" UNION ALL \r\n" +
					" select  case when (dm05_rectype='A') then (select cm12_desc from cm12 where cm12_code=dm05_code) else\r\n" +
					"( case when (dm05_rectype='FT') then (select cm20_desc from cm20 where cm20_code=dm05_code) else\r\n" +
					"( case when (dm05_rectype='L') then (select lm04_desc from lm04 where lm04_code=dm05_code) else\r\n" +
					"( case when (dm05_rectype='Z') then (select mt00_desc from mt00 where mt00_code=dm05_code) else\r\n" +
					"(select cm12_desc from cm12 where cm12_code=dm05_code) end ) end) end) end as code_desc, \r\n" +
					"case when (dm05_rectype='FT') then 'Taxes' else ( case when (dm05_rectype='L') then 'Disposal' else \r\n" +
					"( case when (dm05_rectype='Z') then 'Miscellaneous' else 'Activities' end) end)  end as rectype_desc,  \r\n" +
					"dm01.dm01_id, dm01.dm01_cust, dm01.dm01_site, dm01.dm01_invc, dm01.dm01_date, 0 as dm01_amnt, dm01.dm01_pble, \r\n" +
					"dm05_rectype, dm05_link, dm05_amnt, dm05_qty, dm05_desc, dm05_code, dm05_rtype, dm05_refn,\r\n" +
					"null as cd05_desc, isnull(cm03_curr, '') as cm03_curr,\r\n" +
					"A.cd08_desc as cm03CurrDesc, isnull(cm04_curr, '') as cm04_curr, B.cd08_desc as cm04CurrDesc, \r\n" +
					"cm03_custtype, cd11_desc, case when (dm01_ssit>0) then cm04_name else cm03_name end as custname,\r\n" +
					"null as rm08_name, null as dm05_rout, null as cm05_qty, null as cm05_size, null as lm02_damt\r\n" +
					"from  (select * from vdm05 where dm05_rtype = 'A' and dm05_rdate >='" + _StartDate.ToShortDateString() + " 00:00:00'   and dm05_rdate <= '" + _EndDate.ToShortDateString() + " 23:59:59' ) vdm05\r\n" +
					"inner join (select * from dm01 where dm01_invc != ' O A     '  " + customerJoinCriteria + facilities + "	)dm01 on dm05_link = dm01_id  \r\n" +
					"inner join ";
				// Second listing branch: type 'A' rows chosen by their own dm05_rdate, so an
				// adjustment posted in the range appears even when its invoice date is outside the
				// range.
				query = query + " (select * from cm03 where cm03_custtype in" + _sCustTypeArray + ")";
				query += " cm03 on dm01_cust=cm03_cust\r\n" +
					"left outer join cm04 on dm01.dm01_cust=cm04_cust and dm05_ssit = cm04_site\r\n" +
					"left outer join cd11 on cd11_code=cm03_custtype\r\n" +
					"left outer join cd08 as A on A.cd08_code=cm03_curr\r\n" +
					"left outer join cd08 as B on B.cd08_code=cm04_curr\r\n" +
					"left outer join lm02 on dm05_dtid = lm02_id ";

				if (!_bOnlyInvoiceWithAdj)
				{
					// ticket charges of the date range
					query = query + " union all \r\n\r\n" +
						"select  CASE WHEN DM05C_RECTYPE = 'FT' THEN CM20_DESC ELSE CASE WHEN DM05C_RECTYPE = 'L' THEN LM04_DESC ELSE MT00_DESC END END as code_desc, \r\n" +
						"case when (dm05C_rectype='FT') then 'Taxes' else case when (dm05C_rectype='L') then 'Disposal' else \r\n" +
						"case when (dm05C_rectype='Z') then 'Miscellaneous' end  end end as rectype_desc, LF05H_ID AS DM01_ID, LF05H_CUST, 0, '*T*'+ LF05H_FCTY + ' ' + RIGHT('         ' + CAST(LF05H_NUMB as varchar(10)), 10) AS DM01_INVC, DM05C_TDTE, 0 as dm01_amnt, ' ', \r\n" +
						"dm05C_rectype, DM05C_TICKID, dm05C_amnt, dm05C_qty, '', dm05C_code, 'C', dm05C_refr, null as cd05_desc, isnull(cm03_curr, '') as cm03_curr,\r\n" +
						"cd08_desc as cm03CurrDesc, '' as cm04_curr, '' as cm04CurrDesc, cm03_custtype, cd11_desc,  cm03_name as custname,\r\n" +
						"null as rm08_name, null as dm05_rout, null as cm05_qty, null as cm05_size, null as lm02_damt\r\n" +
						"from  (select * from DM05C where DM05C_RDATE >= '" + _StartDate.ToShortDateString() + " 00:00:00' and DM05C_RDATE <= '" + _EndDate.ToShortDateString() + " 23:59:59')vdm05 \r\n" +
						"INNER JOIN (SELECT * FROM LF05H " + ticketCustomerCriteria + ")LF05H ON LF05H_ID = DM05C_TICKID \r\n" +
						"INNER join (select * from cm03 where cm03_custtype in" + _sCustTypeArray + ")CM03 on LF05H_CUST = cm03_cust\r\n" +
						"left outer join cd11 on cd11_code = cm03_custtype\r\n" +
						"left outer join cd08 on cd08_code = cm03_curr\r\n" +
						"LEFT OUTER JOIN CM20 ON DM05C_CODE = CM20_CODE AND DM05C_RECTYPE = 'FT'\r\n" +
						"LEFT OUTER JOIN LM04 ON DM05C_CODE = LM04_CODE AND DM05C_RECTYPE = 'L'\r\n" +
						"LEFT OUTER JOIN MT00 ON DM05C_CODE = MT00_CODE AND DM05C_RECTYPE = 'Z' ";

					if (sFacilities.Length > 0)
					{
						query = query + " WHERE LF05H_FCTY IN (" + sFacilities + ") ";
					}
				}
			}

			// if only invoices with adjustments are included, list the adjustments only
			if (_bListing && _bOnlyInvoiceWithAdj)
			{
				// In listing mode with only-adjustments, everything built above is discarded and
				// replaced by a single query of type 'A' rows in the date range. This query also
				// fills route, bin and map-area columns from cm05, rm08 and lm02.
				query = " select case when (dm05_rectype='A') then (select cm12_desc from cm12 where cm12_code=dm05_code) else\r\n" +
									"(case when (dm05_rectype='FT') then (select cm20_desc from cm20 where cm20_code=dm05_code) else\r\n" +
									"(case when (dm05_rectype='L') then (select lm04_desc from lm04 where lm04_code=dm05_code) else\r\n" +
									"(case when (dm05_rectype='Z') then (select mt00_desc from mt00 where mt00_code=dm05_code) else\r\n" +
									"(select cm12_desc from cm12 where cm12_code=dm05_code) end ) end) end) end as code_desc, \r\n" +
									"case when (dm05_rectype='FT') then 'Taxes' else (case when (dm05_rectype='L') then 'Disposal' else \r\n" +
									"(case when (dm05_rectype='Z') then 'Miscellaneous' else 'Activities' end) end)  end as rectype_desc,  \r\n" +
									"dm01.dm01_id, dm01.dm01_cust, dm01.dm01_site, dm01.dm01_invc, dm01.dm01_date, 0 as dm01_amnt, dm01.dm01_pble, \r\n" +
									"dm05_rectype, dm05_link, dm05_amnt, dm05_qty, dm05_desc, dm05_code, dm05_rtype, dm05_refn,\r\n" +
									"null as cd05_desc, isnull(cm03_curr, '') as cm03_curr,\r\n" +
									"A.cd08_desc as cm03CurrDesc, isnull(cm04_curr, '') as cm04_curr, B.cd08_desc as cm04CurrDesc, \r\n" +
									"cm03_custtype, cd11_desc, case when (dm01_ssit>0) then cm04_name else cm03_name end as custname,\r\n" +
									"rm08_name, dm05_rout, cm05_qty, cm05_size , lm02_damt\r\n" +
									"from  (select * from vdm05 where dm05_rtype = 'A' and dm05_rdate >='" + _StartDate.ToShortDateString() + " 00:00:00'   and dm05_rdate <= '" + _EndDate.ToShortDateString() + " 23:59:59' ) vdm05 \r\n" +
									"inner join (select * from dm01 where dm01_invc!=' O A     ' " + customerJoinCriteria + facilities + ")dm01 on dm05_link = dm01_id  \r\n" +
									"inner join (select * from cm03 where cm03_custtype in" + _sCustTypeArray + ")cm03 on dm01_cust=cm03_cust \r\n " +
									"left outer join cm05 on dm01.dm01_cust=cm05_cust and dm05_ssit = cm05_site and dm05_serv = cm05_serv\r\n" +
									"left outer join cm04 on dm01.dm01_cust=cm04_cust and dm05_ssit = cm04_site\r\n" +
									"left outer join rm08 on rm08_map=cm04_map and rm08_mcol=cm04_mcol and rm08_mrow=cm04_mrow\r\n" +
									"left outer join cd11 on cd11_code=cm03_custtype\r\n" +
									"left outer join cd08 as A on A.cd08_code=cm03_curr\r\n" +
									"left outer join cd08 as B on B.cd08_code=cm04_curr\r\n" +
									"left outer join lm02 on dm05_dtid = lm02_id ";
			}
			
			return query;
		}
		#endregion

		#region Queries
		/// <summary>
		/// Period rows for the detailed service-type template, resolving cd05_desc through the
		/// customer's cm05 service. The row filter matches the normal period journal except that
		/// zero amounts are kept.
		/// </summary>
		private string GetDetailsRevByServType()
		{
			string query = "";
			query = " select  case when (dm05_rectype='A') then (select cm12_desc from cm12 where cm12_code=dm05_code) else\r\n" +
                                "( case when (dm05_rectype='FT') then (select cm20_desc from cm20 where cm20_code=dm05_code) else\r\n" +
                                "( case when (dm05_rectype='L') then (select lm04_desc from lm04 where lm04_code=dm05_code) else\r\n" +
                                "( case when (dm05_rectype='Z') then (select mt00_desc from mt00 where mt00_code=dm05_code) else\r\n" +
                                "(select cm12_desc from cm12 where cm12_code=dm05_code) end ) end) end) end as code_desc, \r\n" +
                                "case when (dm05_rectype='FT') then 'Taxes' else ( case when (dm05_rectype='L') then 'Disposal' else \r\n" +
                                "( case when (dm05_rectype='Z') then 'Miscellaneous' else 'Activities' end) end)  end as rectype_desc,  \r\n" +
                                "dm01.dm01_id, dm01.dm01_cust, dm01.dm01_site, dm01.dm01_invc, dm01.dm01_date, 0 as dm01_amnt, dm01.dm01_pble, \r\n" +
                                "dm05_rectype, dm05_link, dm05_amnt, dm05_qty, \r\n" +
                                "dm05_desc, dm05_code, dm05_rtype, dm05_refn,\r\n" +
                                "cd05_desc, isnull(cm03_curr, '') as cm03_curr,\r\n" +
                                "A.cd08_desc as cm03CurrDesc, isnull(cm04_curr, '') as cm04_curr, B.cd08_desc as cm04CurrDesc, \r\n" +
                                "cm03_custtype, cd11_desc, case when (dm01_ssit>0) then cm04_name else cm03_name end as custname,\r\n" +
                                "rm08_name, dm05_rout, cm05_qty, cm05_size, lm02_damt \r\n" +
								"from  (select * from vDm05 where dm05_periodcloseid=" + _pettid + " and ( (dm05_rectype='Z' and left(dm05_refn,2) <> '~~' and dm05_rtype = 'C')  or (dm05_rectype='Z' and dm05_rtype = 'A') or (dm05_rectype in('A', 'L', 'B', 'FT'))) ) vdm05 \r\n" +
                                " inner join (select * from Dm01 where dm01_invc<>' O A     ' )dm01 on dm05_link =dm01_id ";
                                
			query += " left outer join cm05 on dm01.dm01_cust=cm05_cust and dm05_ssit = cm05_site and dm05_serv = cm05_serv\r\n" +
						"left outer join cm04 on dm01.dm01_cust=cm04_cust and dm05_ssit = cm04_site\r\n" +
						"left outer join rm08 on rm08_map=cm04_map and rm08_mcol=cm04_mcol and rm08_mrow=cm04_mrow\r\n" +
						"left outer join cm03 on dm01.dm01_cust=cm03_cust\r\n" +
						"left outer join cd11 on cd11_code=cm03_custtype\r\n" +
						"left outer join cd08 as A on A.cd08_code=cm03_curr\r\n" +
						"left outer join cd08 as B on B.cd08_code=cm04_curr\r\n" +
						"left outer join lm02 on dm05_dtid = lm02_id\t\t\t\t\t\t\t\t\r\n" +
						"left outer join cd05 on cd05_code = cm05_type ";

				// Appends LM02 disposal records dated in the range with seq1 different from seq2,
				// as zero-amount 'L' rows with dm01_id 0. The service number goes into dm01_invc,
				// and the route and lm02_damt are carried along. Its columns must stay aligned
				// with the first select.
				query += " union all select  \r\n" +
					"\t                (select lm04_desc from lm04 where lm04_code=lm02_matl) as code_desc,\r\n" +
					"\t                'Disposal' as rectype_desc,\r\n" +
                    "                0 as dm01_id, \r\n" +
                    "                lm02_cust as dm01_cust, \r\n" +
                    "                lm02_site as dm01_site, \r\n" +
                    "                cast(lm02_serv as varchar(13)) as dm01_invc, \r\n" +
                    "                lm02_date as dm01_date, \r\n" +
                    "                0 as dm01_amnt, \r\n" +
                    "                '' as dm01_pble, \r\n" +
					"                'L' as dm05_rectype, \r\n" +
                    "                0 as dm05_link, \r\n" +
                    "                0 as dm05_amnt, \r\n" +
                    "                0 as dm05_qty, \r\n" +
                    "                '' as dm05_desc, \r\n" +
                    "                '' as dm05_code, \r\n" +
                    "                '' as dm05_rtype, \r\n" +
                    "                '' as dm05_refn,\r\n" +
                    "                '' as cd05_desc, \r\n" +
                    "                '' as cm03_curr,\r\n" +
                    "                '' as cm03CurrDesc, \r\n" +
                    "                '' as cm04_curr, \r\n" +
                    "                '' as cm04CurrDesc, \r\n" +
                    "                '' as cm03_custtype, \r\n" +
                    "                '' as cd11_desc, \r\n" +
                    "                '' as custname,\r\n" +
                    "                '' as rm08_name, \r\n" +
                    "                lm02_rout as dm05_rout, \r\n" +
                    "                0 as cm05_qty, \r\n" +
                    "                0 as cm05_size , \r\n" +
                    "                lm02_damt\r\n" +
					"\t                from (select * from lm02 where lm02_seq1 <> lm02_seq2 and lm02_date >= '" + _StartDate.ToShortDateString() + "' and lm02_date <= '" + _EndDate.ToShortDateString() + "')lm02\r\n" +
					"\t\t                left outer join lm04 on lm02_matl = lm04_code";

			return query;
		}

		/// <summary>
		/// Revenue analysis query in three UNION ALL parts: type 'C' invoice rows dated in the
		/// range, type 'A' rows by dm05_rdate, and zero-amount LM02 disposal rows. FT rows are
		/// excluded from the first two parts. Each part must return the same columns in the same
		/// order.
		/// </summary>
		private string GetRevenueAnalysisString()
		{
			string q = "";
			// The dates are set once as smalldatetime variables and reused in the first and third
			// parts and in the period-charge subquery.
			q = "DECLARE @dtDate1 smalldatetime DECLARE @dtDate2 smalldatetime SET @dtDate1 = '" + _StartDate.ToShortDateString() + "' SET @dtDate2 = '" + _EndDate.ToShortDateString() + "' ";
			
			q += "select  dm01.dm01_id, dm01.dm01_cust, dm01.dm01_site, dm01.dm01_invc, dm01.dm01_date, dm05_rectype, ";
			
			if (_RAreportType != 1)
			{
				q += "dm05_amnt, dm05_qty, dm05_rout,"; 
			}
			else
			{
				// For report type 1, B rows take their amount, quantity and route from the "pc"
				// subquery instead of the stored values. Other rows keep their own values.
				q += "case when dm05_rectype = 'B' then pcharge else dm05_amnt end as dm05_amnt, case when dm05_rectype = 'B' then lifts else dm05_qty end as dm05_qty, case when dm05_rectype = 'B' then pc.dm05a_rout else dm05_rout end as dm05_rout, ";
			}

			q += " dm05_desc, dm05_code, dm05_rtype, isnull(cd05_desc, '') as cd05_desc, isnull(rm08_name, '') as rm08_name,  cm05_qty, cm05_size, lm02_damt, cm04_city, cm04_stat " +
				 "from  (select * from dm01 where dm01_invc != ' O A     ' and dm01_date >= @dtDate1 and dm01_date<= @dtDate2)dm01 " +
				 "inner join (select * from vDm05 where dm05_rtype = 'C' AND (DM05_AMNT <> 0 OR DM05_RECTYPE = 'A') AND dm05_rectype <> 'FT' AND left(ISNULL(dm05_refn,'  '),2) <> '~~' ) vdm05  on dm05_link = dm01_id " +            
				 "left outer join cm05 on dm01.dm01_cust=cm05_cust and dm05_ssit = cm05_site and dm05_serv = cm05_serv " +
				 "left outer join cm04 on dm01.dm01_cust=cm04_cust and dm05_ssit = cm04_site ";
			
			q += "left outer join rm08 on rm08_map=cm04_map and rm08_mcol=cm04_mcol and rm08_mrow=cm04_mrow ";
			
			q += "left outer join cm03 on dm01.dm01_cust=cm03_cust " +
					"left outer join lm02 on dm05_dtid = lm02_id " +
					"left outer join cd05 on cd05_code = cm05_type ";

			if (_RAreportType == 1)
			{
				// For each period charge (dm05b) in the range, pc joins the lift totals of the
				// same customer, site and service, then each individual lift. The charge is split
				// as (lift qty / total lifts) * charge. It stays whole when no lifts are found,
				// and is divided by the lift count when the total is 0: 90 over 3 lifts gives
				// 90/3. Each lift becomes a separate output row for that B charge.
				q += "left outer join(select cm19_cust, cm19_site, cm19_serv, dm05b_id, lifts, CASE WHEN lifts IS NULL THEN pcharge ELSE CASE WHEN lifts = 0 THEN pcharge/cnt else (dm05a_qty / lifts) * pcharge end END as pcharge, dm05a_rout\r\n" +
						"from (select cm19_cust, cm19_site, cm19_serv, dm05b_id, dm05b_amnt as pcharge from dm05b\r\n" +
						"inner join (select * from dm01 where dm01_invc <> ' O A      ' and dm01_date >= @dtDate1 and dm01_date <= @dtDate2)dm01 on dm01_id = dm05b_link\r\n" +
						"left outer join cm19 on dm05b_arateid = cm19_id\r\n" +
						"where dm05b_rtype = 'C' )d\r\n" +
						"left outer join (select sm01_cust, sm01_site, sm01_serv, sum(dm05a_qty) as lifts, count(dm05a_qty) as cnt from dm05a\r\n" +
						"inner join (select * from dm01 where dm01_invc <> ' O A      ' and dm01_date >= @dtDate1 and dm01_date <= @dtDate2)dm01 on dm01_id = dm05a_link\r\n" +
						"left outer join sm01 on dm05a_tdte = sm01_date and dm05a_rout = sm01_rout and dm05a_sequ = sm01_sequ\r\n" +
						"group by sm01_cust, sm01_site, sm01_serv)aaa on cm19_cust = sm01_cust and cm19_site = sm01_site and cm19_serv = sm01_serv\r\n" +
						"left outer join (select sm01_cust, sm01_site, sm01_serv, dm05a_qty, dm05a_rout from dm05a \r\n" +
						"inner join (select * from dm01 where dm01_invc <> ' O A      ' and dm01_date >= @dtDate1 and dm01_date <= @dtDate2)dm01 on dm01_id = dm05a_link\r\n" +
						"left outer join sm01 on dm05a_tdte = sm01_date and dm05a_rout = sm01_rout and dm05a_sequ = sm01_sequ)x \r\n" +
						"	on x.sm01_cust = aaa.sm01_cust and x.sm01_site = aaa.sm01_site and x.sm01_serv = aaa.sm01_serv\r\n" +
						"where pcharge is not null\r\n" +
						")pc on DM05_ID = DM05B_ID AND DM05_RECTYPE = 'B' ";
			}

			// Type 'A' rows are chosen by dm05_rdate rather than invoice date. The SM01 join adds
			// no selected column.
			q += "UNION ALL select  dm01.dm01_id, " +
					"dm01.dm01_cust, dm01.dm01_site, dm01.dm01_invc, dm01.dm01_date, dm05_rectype, dm05_amnt, dm05_qty, dm05_rout, dm05_desc, dm05_code, dm05_rtype, isnull(cd05_desc, '') as cd05_desc, isnull(rm08_name, '') as rm08_name, cm05_qty, cm05_size , lm02_damt, cm04_city, cm04_stat  " +
                "from  (select * from vdm05 where dm05_rtype = 'A' AND DM05_RECTYPE <> 'FT' and dm05_rdate >= '" + _StartDate.ToShortDateString() + " 00:00:00'   and dm05_rdate <= '" + _EndDate.ToShortDateString() + " 23:59:59' ) vdm05 " +
                "inner join (select * from dm01 where dm01_invc!=' O A     '  \t)dm01 on dm05_link = dm01_id  " +
                "left outer join  cm03 on dm01_cust=cm03_cust " +
				"left outer join cm05 on dm01.dm01_cust=cm05_cust and dm05_ssit = cm05_site and dm05_serv = cm05_serv " +
				"left outer join cm04 on dm01.dm01_cust=cm04_cust and dm05_ssit = cm04_site ";
			
			q += "left outer join rm08 on rm08_map=cm04_map and rm08_mcol=cm04_mcol and rm08_mrow=cm04_mrow ";

			// Disposal records become zero-amount 'L' rows and take city and state from the cm04
			// site they point to.
			q += "left outer join lm02 on dm05_dtid = lm02_id " +
					"left outer join cd05 on cd05_code = cm05_type " +
					" LEFT OUTER JOIN SM01 ON SM01_DATE = DM05_TDTE AND SM01_ROUT = DM05_ROUT AND SM01_SEQU = DM05_SEQU " +
					"union all select  0 as dm01_id, " +
					"lm02_cust as dm01_cust, lm02_site as dm01_site,  cast(lm02_serv as varchar(13)) as dm01_invc, lm02_date as dm01_date, 'L' as dm05_rectype, 0 as dm05_amnt, 0 as dm05_qty, lm02_rout as dm05_rout, '' as dm05_desc, '' as dm05_code, '' as dm05_rtype, '' as cd05_desc, '' as rm08_name, 0 as cm05_qty, 0 as cm05_size , lm02_damt, cm04_city, cm04_stat  " +
                    "from (select * from lm02 where lm02_seq1 <> lm02_seq2 and lm02_date >= @dtDate1 and lm02_date <= @dtDate2)lm02 left outer join lm04 on lm02_matl = lm04_code\r\n" +
                    "                    left outer join cm04 on lm02_cust=cm04_cust and lm02_site = cm04_site\r\n                    ";

			return q;
		}

		#endregion

		} // end of class
} // End of namespace
