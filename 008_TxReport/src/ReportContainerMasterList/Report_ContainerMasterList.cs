/*
 * Builds the container master list report: the constructor fixes the report file, Crystal report
 * object, dataset and landscape page setup, and CustomizeReport, run later, sets the header
 * parameters and replaces ReportDataSet with the result of one SQL query. The query takes one of
 * two shapes depending on whether TxAssetTransfer counts the logged-in company as transferrable. A
 * single strWhere string collects the container type, unusable and availability filters in order.
 * Each clause after the first is prefixed with AND, and the order by, plus the temp table drop in
 * the transferrable shape, always comes after the WHERE clause.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MelveZo;

namespace TxReport.ReportContainerMasterList
{
    public class Report_ContainerMasterList : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// When false, only rows with CI01_AVBL = 1 are reported; when true, unusable containers
        /// are kept, optionally narrowed by _unusableReasons.
        /// </summary>
        private bool _unusable;
        private string[] _companies;
        /// <summary>
        /// Empty means all types; two spaces selects containers whose CI01_TYPE is null or blank,
        /// matching the ISNULL(a.CI01_TYPE, '  ') test in the query.
        /// </summary>
        private string _containerType = "";
        /// <summary>
        /// Comma-separated codes, used only when _unusable is true and _allUnusableCodes is false;
        /// they go through QuoteCodeList before reaching SQL.
        /// </summary>
        private string _unusableReasons = "";
        private bool _allUnusableCodes = true;

        public Report_ContainerMasterList(string containerType, bool includeUnusable, string unusableReasons, bool allUnusableCodes, string[] companies)
        {
            // The margins below all use 250 in whatever unit the TxReport base expects.
            ReportFileName = "CrystalReport_ContainerMasterList.rpt";
            CrystalReport = new CrystalReport_ContainerMasterList();

            // This empty typed dataset is a placeholder; CustomizeReport replaces ReportDataSet
            // with the dataset returned by the query.
            ReportDataSet = new DataSet_ContainerMasterList();
            RightMargin = 250;
            LeftMargin = 250;
            TopMargin = 250;
            BottomMargin = 250;
            ReportOrientation = ReportBase.TxReportOrientation.Landscape;

            _containerType = containerType;
            _unusable = includeUnusable;
            _unusableReasons = unusableReasons;
            _allUnusableCodes = allUnusableCodes;
            _companies = companies;
        }

        public override bool CustomizeReport()
        {
            // _companies must be non-null here, because string.Join throws on a null array.
            SetDiscreteParameterValue("Companies", string.Join(", ", _companies));
            SetDiscreteParameterValue("Company", User.strLoggedInCompanyName);
            SetDiscreteParameterValue("User Time", User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());

            // Stays exactly "WHERE" until a filter is added, and each later step compares against
            // it to decide whether to prefix AND.
            string strWhere = "WHERE";
            
            string strSQL = "";

            TxObjects.TxAssetTransfer transferUtility = new TxObjects.TxAssetTransfer();
            if (!transferUtility.IsTransferrableComp(User.strLoggedInCompanyCode))
            {
                // The non-transferrable shape is a plain query on the current company database,
                // with alias a so the shared filters can refer to a.CI01_TYPE, a.CI01_CODE and
                // a.CI01_AVBL.
                strSQL = @"select a.*, CD16_DESC, CD30_DESC
                                , case when CI01_CODE is null then 'Usable Containers' else CI01_CODE + ' - ' + ltrim(CD15_DESC) end as CD15_DESC
                                , MELTEREN_DATA.dbo.LIDTYPE.LIDTYPE_DESC as LIDS_DESC 
                            from CI01 a
                            inner join CD16 on CI01_TYPE = CD16_CODE 
                            left outer join CD30 on CI01_YARD = CD30_CODE
                            left outer join CD15 on CI01_CODE = CD15_CODE 
                            inner join MELTEREN_DATA.dbo.LIDTYPE on CI01_LIDS = MELTEREN_DATA.dbo.LIDTYPE.LIDTYPE_CODE ";
            }
            else
            {
                // This suffix closes the three nested subqueries opened by the prefix passed to
                // UnionQuery. It then selects from #temp, self-joined on company and unit, so the
                // yard and yard description come from the row of the company in AT01_COMP, with
                // 'N/A' when that company has no row.
                System.Text.StringBuilder sb = new System.Text.StringBuilder(" ) a");
                sb.Append(@"
	                    )b
                    )c

                    select 
                        a.CI01_UNIT,
                        a.CI01_TYPE,
                        a.CI01_SIZE,
                        CASE WHEN b.CI01_YARD is null then a.CI01_YARD else b.CI01_YARD end as CI01_YARD,
                        a.CI01_MAKE,
                        a.CI01_PDTE,
                        a.CI01_LIFE,
	                    a.CD15_DESC,
                        a.CI01_COLR,
                        a.CI01_CAST,
                        a.CI01_COMP,
                        a.CI01_LOCK,
                        a.CI01_RFID,
                        a.CD16_DESC,
                        CASE WHEN b.CD30_DESC is null then 'N/A' else b.CD30_DESC end as CD30_DESC,
                        a.LIDS_DESC,
                        a.AT01_COMP
                    from 
	                    #temp a
                    left join #temp as b on b.sy03_comp = a.AT01_Comp and b.CI01_UNIT = a.CI01_UNIT
                     ");
                // The per-company select carries @COMPANYCODE and @TRUXDB markers and is passed to
                // CommonUtility.UnionQuery together with _companies. ROW_NUMBER ranks the rows for
                // each CI01_UNIT with available rows first, then rows whose company matches
                // AT01_COMP, so each unit keeps one best row.
                strSQL = CommonUtility.UnionQuery(@"SELECT 
                        *
                    into #temp
                    FROM
                    (
	                    SELECT 
	                        * 
                        FROM
                        (
	                        SELECT 
		                        a.*,
		                        ROW_NUMBER() OVER ( PARTITION BY CI01_UNIT ORDER BY CI01_AVBL desc, MATCH desc) as Rank
	                        FROM
	                        ( ", @" select 
				        CI01.*, 
				        CD16_DESC, 
				        CD30_DESC, 
				        case
					        when 
						        CI01_CODE is null 
					        then 
						        'Usable Containers' 
					        else 
						        CI01_CODE + ' - ' + ltrim(CD15_DESC) 
				        end as CD15_DESC, 
				        @COMPANYCODE as SY03_COMP,
				        CASE WHEN @COMPANYCODE = AT01_COMP THEN 1 ELSE 0 END AS MATCH,
				        MELTEREN_DATA.dbo.LIDTYPE.LIDTYPE_DESC as LIDS_DESC,
				        AT01_COMP
			        from 
				        @TRUXDB.dbo.CI01 
			        inner join @TRUXDB.dbo.CD16 on CI01_TYPE = CD16_CODE 
			        left outer join @TRUXDB.dbo.CD30 on CI01_YARD = CD30_CODE
			        left outer join @TRUXDB.dbo.CD15 on CI01_CODE = CD15_CODE 
			        inner join MELTEREN_DATA.dbo.LIDTYPE on CI01_LIDS = MELTEREN_DATA.dbo.LIDTYPE.LIDTYPE_CODE 
			        LEFT JOIN MELTEREN_DATA.dbo.AT01 on AT01_CID = CI01_UNIT and AT01_EndDate IS NULL ", sb.ToString(), _companies, true);
                // Starting strWhere here means every later filter in the transferrable shape is
                // joined with AND to the rank test.
                strWhere += " a.RANK = 1 ";
            }
            
            if (_containerType.Length != 0)
            {
                if (_containerType == "  ")
                    SetDiscreteParameterValue("ContainerType", "No Container Type");
                else
                    SetDiscreteParameterValue("ContainerType", "Container Type: " + _containerType);

                // Doubling single quotes keeps a container type such as O'X inside the SQL literal
                // as 'O''X'.
                string safeContainerType = _containerType.Replace("'", "''");

                if (strWhere == "WHERE")
                {
                    strWhere = strWhere + @" ISNULL(a.CI01_TYPE, '  ') = '" + safeContainerType + "'";
                }
                else
                {
                    strWhere = strWhere + @" AND ISNULL(a.CI01_TYPE, '  ') = '" + safeContainerType + "'";
                }
            }
            else
            {
                SetDiscreteParameterValue("ContainerType", "All Container Types");
            }

            if (_unusable)
            {
                SetDiscreteParameterValue("IncludeUnusable", "Unusable Included");

                if (!_allUnusableCodes)
                {
                    SetDiscreteParameterValue("AllUnusableCodes", "Specific Unusable Reasons");

                    string unusableReasonList = QuoteCodeList(_unusableReasons);

                    if (strWhere.Equals("WHERE"))
                    {
                        // This branch is not reached when a container type or rank clause was
                        // already added, because those cases take the parenthesised form below.
                        strWhere = strWhere + @" a.CI01_CODE is null or a.CI01_CODE in (" + unusableReasonList + ")";
                    }
                    else
                    {
                        strWhere = strWhere + @" and (a.CI01_CODE is null or a.CI01_CODE in (" + unusableReasonList + "))";
                    }
                }
                else
                {
                    SetDiscreteParameterValue("AllUnusableCodes", "All Unusable Reasons");
                }
            }
            else
            {
                SetDiscreteParameterValue("IncludeUnusable", "Unusable Not Included");
                // An empty value clears the reason label, since the reason choice has no meaning
                // once unusable containers are excluded.
                SetDiscreteParameterValue("AllUnusableCodes", "");

                if (strWhere.Equals("WHERE"))
                {
                    strWhere += @" a.CI01_AVBL = 1";
                }
                else
                {
                    strWhere += @" and a.CI01_AVBL = 1";
                }
            }
            

            if (!strWhere.Equals("WHERE"))
            {
                strSQL += @" " + strWhere;
            }

            strSQL += @" order by a.CI01_UNIT";

            // This must give the same answer as the earlier IsTransferrableComp call, since #temp
            // exists only in the transferrable shape.
            if (transferUtility.IsTransferrableComp(User.strLoggedInCompanyCode))
            {
                strSQL += " DROP TABLE #temp";
            }

            DataSet tempDataSet = dbCompany.GetDataSet(strSQL, "CI01");
            ReportDataSet = tempDataSet;

            return true;
        }

        /// <summary>
        /// Quotes each comma-separated code as an SQL literal. A code already wrapped in quotes is
        /// unwrapped first, so it is not quoted twice. For example, "A, 'B', C'D" becomes 'A', 'B',
        /// 'C''D'. Null or empty input yields a single empty literal.
        /// </summary>
        private static string QuoteCodeList(string codes)
        {
            List<string> items = new List<string>();
            foreach (string part in (codes ?? "").Split(','))
            {
                string code = part.Trim();
                if (code.Length >= 2 && code[0] == '\'' && code[code.Length - 1] == '\'')
                    code = code.Substring(1, code.Length - 2).Replace("''", "'");
                items.Add("'" + code.Replace("'", "''") + "'");
            }
            return string.Join(", ", items);
        }
    }
}
