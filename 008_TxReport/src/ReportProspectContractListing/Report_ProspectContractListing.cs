/*
 * Builds the sales contract listing for prospects and customers. The constructor stores the filter
 * and sort choices and wires in the Crystal report and its typed dataset. CustomizeReport then
 * fills the header parameters, composes and runs three SQL queries into a new DataSet, and swaps
 * that DataSet in as the report's data source. A non-empty contract number replaces the prospect
 * and customer range filters with a substring match on the contract number, and drops the date,
 * status, type and sales rep filters. The code lists interpolated into the SQL must pass
 * LiteralList first.
 */
using TxReport.ReportBase;

namespace TxReport.ReportProspectContractListing
{
    public class Report_ProspectContractListing : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// Chooses the title text and the IsSummary parameter in CustomizeReport.
        /// </summary>
        bool _IsSummary;
        System.DateTime _dtFrom;
        System.DateTime _dtTo;
        /// <summary>
        /// Inclusive prospect and customer number ranges, used in SQL BETWEEN clauses only when no
        /// contract number is given.
        /// </summary>
        int _ProspectFrom;
        int _ProspectTo;
        int _CustomerFrom;
        int _CustomerTo;
        /// <summary>
        /// Each code/Name pair serves two roles. The code string is a comma-separated SQL literal
        /// list dropped into an IN clause, and the Name string is only shown as a report parameter.
        /// </summary>
        string _ContractStatus = "";
        string _ContractStatusName = "";
        string _SaleRep = "";
        string _SaleRepName = "";
        string _ContractType = "";
        string _ContractTypeName = "";
        /// <summary>
        /// Compared against exact strings in CustomizeReport; any other value sorts by start date.
        /// </summary>
        string _SortBy = "";
        /// <summary>
        /// Empty means filter by ranges and dates. Non-empty means match on contract number
        /// instead.
        /// </summary>
        string _contractnum = "";
        /// <summary>
        /// When true, contracts with no sales rep also match the sales rep filter.
        /// </summary>
        bool _includenosalesrep = false;
        /// <summary>
        /// contractnum must not be null because it is trimmed. A value made only of blanks becomes
        /// empty and so falls back to range filtering.
        /// </summary>
        public Report_ProspectContractListing(bool IsSummary, System.DateTime dtFrom, System.DateTime dtTo, int ProspectFrom, int ProspectTo, int CustomerFrom, int CustomerTo,
            string ContractStatus, string ContractStatusName,string SaleRep, bool IncludeNoSalesRep,string SaleRepName, string ContractType, string ContractTypeName, string SortBy, string contractnum)
        {
            this._IsSummary = IsSummary;
            this._dtFrom = dtFrom;
            this._dtTo = dtTo;
            this._ProspectFrom = ProspectFrom;
            this._ProspectTo = ProspectTo;
            this._CustomerFrom = CustomerFrom;
            this._CustomerTo = CustomerTo;
            this._ContractStatus = ContractStatus;
            this._ContractStatusName = ContractStatusName;
            this._SaleRep = SaleRep;
            this._includenosalesrep = IncludeNoSalesRep;
            this._SaleRepName = SaleRepName;
            this._ContractType = ContractType;
            this._ContractTypeName = ContractTypeName;
            this._SortBy = SortBy;
            this._contractnum = contractnum.Trim();

            // ReportDataSet starts as the typed dataset and is replaced by a plain DataSet when
            // CustomizeReport runs.
            this.CrystalReport = new CrystalReport_ProspectContractListing();
            this.ReportFileName = "CrystalReport_ProspectContractListing.rpt";
            this.ReportDataSet = new DataSet_ProspectContractListing();

            this.bDefaultReport = CustReport.bDefault_ReportProspectContractListing;

            this.TopMargin = 250;
        }

        /// <summary>
        /// Always returns true. Parameters are set before the queries run, and ReportDataSet is
        /// replaced at the end.
        /// </summary>
        public override bool CustomizeReport()
        {
            // User stamp: user id, today's date in MM/dd/yyyy, then the short current time,
            // separated by spaces.
            string strUser = MelveZo.User.strUserId + " " + System.DateTime.Today.ToString("MM/dd/yyyy") + " " + System.DateTime.Now.ToShortTimeString();
            this.SetDiscreteParameterValue("User", strUser);
            this.SetDiscreteParameterValue("Company", new TxObjects.TxCompany(true).Name);
            this.SetDiscreteParameterValue("DateRange", _dtFrom.ToShortDateString() + " - " + _dtTo.ToShortDateString());
            // Prospect range is shown with parentheses, e.g. 10 and 20 give "(10) - (20)".
            // Customer range shows as "10 - 20".
            this.SetDiscreteParameterValue("ProspectRange", "(" + _ProspectFrom.ToString() + ") - (" + _ProspectTo.ToString() + ")");
            this.SetDiscreteParameterValue("CustomerRange", _CustomerFrom.ToString() + " - " + _CustomerTo.ToString());
            this.SetDiscreteParameterValue("ContractStatus", _ContractStatusName);
            this.SetDiscreteParameterValue("ContractType", _ContractTypeName);
            this.SetDiscreteParameterValue("SaleRep", _SaleRepName);
            this.SetDiscreteParameterValue("Sortby", _SortBy);
            this.SetDiscreteParameterValue("ContractNum", _contractnum);
            // Title text and the IsSummary flag are set together so the layout and its header stay
            // consistent.
            if (_IsSummary)
            {
                this.SetDiscreteParameterValue("ReportTitle", "Sales Contract List Summary");
                this.SetDiscreteParameterValue("IsSummary", true);
            }
            else
            {
                this.SetDiscreteParameterValue("ReportTitle", "Sales Contract List Detail");
                this.SetDiscreteParameterValue("IsSummary", false);
            }

            // Create a DataSet to fill with data from the db. 
            System.Data.DataSet ds = new System.Data.DataSet();
            // Main query. A derived table CONT unions three branches. The first is prospect
            // contracts joined to the prospect and its prospect site. The second is customer
            // contracts joined to the customer and customer site. The third is customer contracts
            // whose site is a prospect site found through CONTH_PROSSITE. Each branch filters
            // either by its number range or by CONTH_NUMB containing the contract number, with
            // single quotes doubled. The result is then left-joined to status, sales rep, a
            // per-contract finalize summary, detail lines, detail type and week codes.
            string strSQL = "";
            // CONTH_FINALIZED depends on CONTH_RENEWFROM. Without a renew-from value it uses the
            // summary status: blank when no detail has CONTD_SERV, else 'Partial Finalized' if any
            // line is unfinalized, else 'Finalized'. With one, it checks the line flags: e.g.
            // flags 1 and 0 give max 1 and min 0, so 'Partial Finalized'; all 0 gives blank. Week
            // code 99 prefixes the frequency. SiteAddress builds number-unit, prefix, road and
            // direction when a road exists, otherwise falls back to an address line, then appends
            // city and state if present.
            strSQL =
@"Select CONTH_ID, CONTH_NUMB, CASE CONTH_TYPE  WHEN 'N' THEN 'New Contract'   WHEN 'R' THEN 'Renewal'  WHEN 'T' THEN 'Temp / Seasonal / Short Term'  WHEN 'S' THEN 'Service Change' END AS ContractType,
			                    CType,Prospect,ProspectSite, CONTH_STARTDATE,CONTH_EFFCDATE, CONTH_PONUM,CD34P_DESC, case when CD07_DESC is null then '- No Sales Rep -' else CD07_DESC end as CD07_DESC,CONTH_COMMENTS,
			                    case when CONTH_RENEWFROM is null or CONTH_RENEWFROM='' then finalize.status 
			                    else case when  maxFianalizeFlag=0 then '' 
					                    else case when  minFianalizeFlag=0 then 'Partial Finalized' 
						                    else 'Finalized' 
						                    end 
					                    end 					
			                    end AS CONTH_FINALIZED,Account,SiteAddress, ProspectAddress,
			                    CD05_DESC, CONTD_ID, CONTD_QTY,CONTD_SIZE, CONTD_UOM, CONTD_COWN, CONTD_COMP,case when WEEKCODE_Code=99 then cast(CONTD_WDFREQ as varchar)+' '+ WEEKCODE_DESC else WEEKCODE_DESC end as WEEKCODE_DESC,CONTD_DEMDAYS,CONTD_DEMRATE, CONTD_POREQ,CONTPROSPECT_PROSPECT ,CONTSITE_SITE  
                    from
                    (
	                    Select CONTH.*,'Prospect' as CType, '('+cast(CONTPROSPECT_PROSPECT as varchar)+') - ('+cast(CONTSITE_SITE as varchar)+')' as Account,'('+cast(CONTPROSPECT_PROSPECT as varchar)+')-'+CONTPROSPECT_NAME as Prospect,
                            CONTPROSPECT_ADD1+','+ CONTPROSPECT_CITY+','+CONTPROSPECT_STAT+','+CONTPROSPECT_PZIP as ProspectAddress,CONTSITE_NAME as ProspectSite,CONTPROSPECT_PROSPECT ,CONTSITE_SITE,
                            CASE WHEN RTRIM(ISNULL(CONTSITE_ROAD, '')) <> '' THEN 
		                        LTRIM(RTRIM(LTRIM(LTRIM(RTRIM(LTRIM(RTRIM(ISNULL(CAST(CONTSITE_ANUM AS NVARCHAR(10)), '')  + CASE WHEN ISNULL(CONTSITE_ANUM, '') <> '' AND LTRIM(ISNULL(CONTSITE_UNIT, '')) <> '' THEN '-' ELSE '' END + ISNULL(CONTSITE_UNIT, ''))) + ' ' + ISNULL(CONTSITE_SPFX, ''))) + ' ' + CONTSITE_ROAD) + ' ' + ISNULL(CONTSITE_NESW, '')))
		                    ELSE ISNULL(CONTSITE_ADD1,'')
	                        END + CASE WHEN ISNULL(CONTSITE_CITY,'') <> '' THEN ', ' + CONTSITE_CITY ELSE '' END + CASE WHEN ISNULL(CONTSITE_STAT,'') <> '' THEN ', ' + CONTSITE_STAT ELSE '' END AS SiteAddress   
                        from CONTH
	                    inner Join CONTPROSPECT  on CONTH_PROSPECT=CONTPROSPECT_PROSPECT
	                    inner Join CONTSITE on CONTH_PROSPECT=CONTSITE_PROSPECT and CONTH_PROSSITE=CONTSITE_SITE
	                    Where " + (_contractnum=="" ? " CONTPROSPECT_PROSPECT between " + _ProspectFrom.ToString() + " and " + _ProspectTo.ToString() : " CONTH_NUMB like '%" + _contractnum.Replace("'", "''") + "%' ")+@" 	                    
                        Union all 	                    
                        Select CONTH.*,'Customer' as CType, cast(CM03_CUST as varchar)+' - '+cast(CM04_SITE as varchar) as Account,cast(CM03_CUST as varchar)+'-'+CM03_NAME as Prospect,
                            CM03_ADD1+','+ CM03_CITY+','+CM03_STAT+','+CM03_PZIP as ProspectAddress, CM04_NAME as ProspectSite,CM03_CUST as CONTPROSPECT_PROSPECT , CM04_SITE as CONTSITE_SITE,
                            CASE WHEN RTRIM(ISNULL(CM04_ROAD, '')) <> '' THEN 
						        LTRIM(RTRIM(LTRIM(LTRIM(RTRIM(LTRIM(RTRIM(ISNULL(CAST(CM04_ANUM AS NVARCHAR(10)), '')  + CASE WHEN ISNULL(CM04_ANUM, '') <> '' AND LTRIM(ISNULL(CM04_UNIT, '')) <> '' THEN '-' ELSE '' END + ISNULL(CM04_UNIT, ''))) + ' ' + ISNULL(CM04_SPFX, ''))) + ' ' + CM04_ROAD) + ' ' + ISNULL(CM04_NESW, '')))
						    ELSE ISNULL(CM04_ADD2,'')
	                        END + CASE WHEN ISNULL(CM04_CITY,'') <> '' THEN ', ' + CM04_CITY ELSE '' END + CASE WHEN ISNULL(CM04_STAT,'') <> '' THEN ', ' + CM04_STAT ELSE '' END AS SiteAddress 
	                    from CONTH
	                    inner Join CM03 on CONTH_CUST=CM03_CUST
	                    inner Join CM04 on CONTH_CUST=CM04_CUST and CONTH_SITE=CM04_SITE
	                    where " + (_contractnum == "" ? " CM03_CUST between " + _CustomerFrom.ToString() + " and " + _CustomerTo.ToString() : " CONTH_NUMB like '%" + _contractnum.Replace("'", "''") + "%' ") +@" 
	                    Union all 
	                    Select CONTH.*,'Customer' as CType, cast(CM03_CUST as varchar)+' - ('+cast(CONTSITE_SITE as varchar)+')' as Account,cast(CM03_CUST as varchar)+'-'+CM03_NAME as Prospect,
                            CM03_ADD1+','+ CM03_CITY+','+CM03_STAT+','+CM03_PZIP as ProspectAddress,CONTSITE_NAME as ProspectSite, CM03_CUST as CONTPROSPECT_PROSPECT,CONTSITE_SITE,
                            CASE WHEN RTRIM(ISNULL(CONTSITE_ROAD, '')) <> '' THEN 
		                        LTRIM(RTRIM(LTRIM(LTRIM(RTRIM(LTRIM(RTRIM(ISNULL(CAST(CONTSITE_ANUM AS NVARCHAR(10)), '')  + CASE WHEN ISNULL(CONTSITE_ANUM, '') <> '' AND LTRIM(ISNULL(CONTSITE_UNIT, '')) <> '' THEN '-' ELSE '' END + ISNULL(CONTSITE_UNIT, ''))) + ' ' + ISNULL(CONTSITE_SPFX, ''))) + ' ' + CONTSITE_ROAD) + ' ' + ISNULL(CONTSITE_NESW, '')))
		                    ELSE ISNULL(CONTSITE_ADD1,'')
	                        END + CASE WHEN ISNULL(CONTSITE_CITY,'') <> '' THEN ', ' + CONTSITE_CITY ELSE '' END + CASE WHEN ISNULL(CONTSITE_STAT,'') <> '' THEN ', ' + CONTSITE_STAT ELSE '' END AS SiteAddress   
	                    from CONTH
	                    inner Join CM03 on CONTH_CUST=CM03_CUST
	                    inner Join CONTSITE on CONTH_CUST=CONTSITE_CUST and CONTH_PROSSITE=CONTSITE_SITE
	                    where " + (_contractnum == "" ? " CM03_CUST between " + _CustomerFrom.ToString() + " and " + _CustomerTo.ToString() : " CONTH_NUMB like '%" + _contractnum.Replace("'", "''") + "%' ") + @" 
                    ) CONT 
                    left outer join CD34P on CD34P_Code= CONTH_STATUS
                    left outer join CD07 on CD07_CODE=CONTH_SALESREP 
                    LEFT JOIN  (
			                    select CONTD_LINK, min(cast(CONTD_FINALIZED as int)) as minFianalizeFlag, max(cast(CONTD_FINALIZED as int)) as maxFianalizeFlag, case when max(isnull(CONTD_SERV,0))=0 then '' else CASE when min(cast(CONTD_FINALIZED as int))=0 then 'Partial Finalized' else 'Finalized' end end  as status 
			                    from CONTD
			                    GROUP BY
				                    CONTD_LINK
			                    ) finalize ON finalize.CONTD_LINK = CONTH_ID
                    Left outer join CONTD on CONTD.CONTD_LINK=CONTH_ID
                    left outer join CD05 on CD05_CODE=CONTD_TYPE
                    left outer join MELTEREN_DATA.dbo.WEEKCODE on WEEKCODE_CODE=CONTD_WEEK ";
            // Date, status, type and sales rep filters apply only without a contract number. Dates
            // are written as yyyyMMdd with the invariant culture, so the literal does not depend
            // on the machine's locale. The parentheses keep the optional OR NULL inside the sales
            // rep condition.
            if (_contractnum == "")
            {
                strSQL +=
                    " where  CONTH_STARTDATE between '" + _dtFrom.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "' and '" + _dtTo.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "' and CONTH_STATUS in ("+LiteralList(_ContractStatus)+") and CONTH_TYPE in ("+ LiteralList(_ContractType)+") and (CONTH_SALESREP in (" + LiteralList(_SaleRep) +") "+(_includenosalesrep ? "or CONTH_SALESREP is null":"") +" )  ";

            }
            
            // CType DESC puts 'Prospect' rows before 'Customer' rows within each sort key.
            if (_SortBy == "Prospect and Customer")
            {
                strSQL += " order by CType DESC,CONTPROSPECT_PROSPECT ,CONTSITE_SITE   ";
            }
            else if (_SortBy == "Sales Rep.")
            {
                strSQL += " order by CD07_DESC,CType DESC ";
            }
            else
            {
                strSQL += " order by CONTH_STARTDATE,CType DESC ";
            }


            // The table name "ProspectContract" is how the rows are exposed to the report; the two
            // later tables likewise go in under their own names.
            dbCompany.GetTableIntoDataSet(ds, "ProspectContract", strSQL);

            // Rate rows for every contract detail line. This query is not limited to the contracts
            // selected above.
            strSQL =
@"Select CONTD_ID,CONTCOL_NAME, CONTRATE_RATE,CONTRATE_CAP,CONTRATE_UOM
                    from CONTD
                    inner join CONTRATE on CONTD_ID=CONTRATE_DETAILLINK
                    inner join CONTCOL on CONTRATE_COLUMNLINK =CONTCOL_LINK and CONTRATE_NUMB=CONTCOL_NUMB ";

            dbCompany.GetTableIntoDataSet(ds, "ContractRate", strSQL);

            // Keeps non-system notes (CONTNOTE_SYSNOTE = 0), ranked newest first per contract
            // link, up to rank 5. RANK gives tied dates the same rank, so one contract can return
            // more than five notes.
            strSQL =
              @"SELECT CONTNOTE_LINK, CONTNOTE_DATE,CONTNOTE_USER,CONTNOTE_NOTE
                    FROM (
                        SELECT CONTNOTE_LINK, CONTNOTE_DATE,CONTNOTE_USER,CONTNOTE_NOTE, Rank() 
                          over (Partition BY CONTNOTE_LINK
                                ORDER BY CONTNOTE_DATE DESC ) AS Rank
                        FROM CONTNOTE
		                Where CONTNOTE_SYSNOTE=0
                        ) A WHERE Rank <= 5 ";

            dbCompany.GetTableIntoDataSet(ds, "ContractNotes", strSQL);
            // Replaces the typed dataset assigned in the constructor with the DataSet filled here.
            this.ReportDataSet = ds;

            return true;
        } // End of CustomizeReport

        /// <summary>
        /// Matches an empty or blank string, or a comma-separated list where each item is a
        /// single-quoted string (optional N prefix, inner quotes doubled), an optionally signed
        /// integer or decimal, or NULL in any case. For example "'A', 'O''Neil', 5" matches, and
        /// "A,B" does not because the items are unquoted.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex LiteralListPattern = new System.Text.RegularExpressions.Regex(
            @"^\s*(?:(?:N?'(?:[^']|'')*'|[-+]?\d+(?:\.\d+)?|NULL)(?:\s*,\s*(?:N?'(?:[^']|'')*'|[-+]?\d+(?:\.\d+)?|NULL))*)?\s*$",
            System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        // Accepts only a comma separated list of SQL string, numeric or NULL literals.
        private static string LiteralList(string list)
        {
            // A null list is treated as empty. A value that passes is returned unchanged;
            // otherwise an ArgumentException is thrown, and CustomizeReport does not catch it.
            string value = list ?? "";
            if (!LiteralListPattern.IsMatch(value))
                throw new System.ArgumentException("Invalid value list.");
            return value;
        }
    }// End of Class Report_ProspectContractListing
}
