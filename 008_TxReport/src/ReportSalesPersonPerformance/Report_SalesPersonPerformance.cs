/*
 * Builds the data behind a sales representative performance report in a summary or a detail
 * layout, and fills a typed dataset that the base class hands to a Crystal Reports document. Each
 * constructor stores its filter values and fixes the report type, then runs the initialization,
 * which branches on that type; after that the constructor picks the report file and layout. The
 * summary path runs two queries built from the revenue range and the code lists. The detail path
 * first loads a session temp table of periods, then fills seven tables on one open connection, six
 * of them from queries nested around one shared contract-history query. CustomizeReport later
 * turns the stored filters into display parameters and writes an audit log entry.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

using TxObjects;
using MelveZo;
using TxReport.ReportBase;
using TxReport.ReportSalesPersonPerformance;

namespace TxReport.ReportSalesPersonPerformance
{
    /// <summary>
    /// Holds both report layouts. The fields are read twice: first by the query builders during
    /// construction, and again by CustomizeReport when the parameters are set.
    /// </summary>
    public class Report_SalesPersonPerformance : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// _cFrom and _cTo bound CP01HP_ESTREV inclusively in both halves of the summary query, and
        /// they also appear in the parameter text.
        /// </summary>
        private decimal _cFrom;
        private decimal _cTo;
        /// <summary>
        /// _pFrom and _pTo appear only in the ProspectEstimatedRevenue parameter text.
        /// </summary>
        private decimal _pFrom;
        private decimal _pTo;
        /// <summary>
        /// Each list comes in two forms. The plain form is display text for parameters and the log
        /// message. The Codes form is spliced as-is into SQL IN (...) clauses, so it has to be a
        /// comma-separated list of SQL literals already.
        /// </summary>
        private string _salesPeople;
        private string _salesPeopleCodes;
        private string _commissions;
        private string _commissionsCodes;
        private string _cStatus;
        private string _cStatusCodes;
        /// <summary>
        /// The All flags only choose which parameter wording is shown; the queries filter by the
        /// code strings alone.
        /// </summary>
        private bool _allSalesPeople;
        private bool _allContractStatuses;
        private bool _allCommissionTypes;
        /// <summary>
        /// Decides both which init branch runs and which parameter set CustomizeReport writes; any
        /// value other than Detail takes the summary path.
        /// </summary>
        private ReportTypes _rptType;
        /// <summary>
        /// The period type and range strings are display text only; the actual periods come from
        /// _arlPeriods.
        /// </summary>
        private string _sPeriodType;
        private string _sPeriodFrom;
        private string _sPeriodTo;
        /// <summary>
        /// Each element is an object[] whose items 0 and 1 are cast to DateTime as a period's start
        /// and end; only the detail path reads it.
        /// </summary>
        private ArrayList _arlPeriods;

        ///Constructor

        public Report_SalesPersonPerformance(decimal cFrom, decimal cTo,
                                                    decimal pFrom, decimal pTo,
                                                    string salesPeople, string salesPeopleCodes,
                                                    string commissions, string commissionsCodes,
                                                    string cStatus, string cStatusCodes,
                                                    bool allSalesPeople, bool allContractStatuses,
                                                    bool allCommissionTypes)
        {
            //Set parameter variables as instance variable.
            _cFrom = cFrom;
            _cTo = cTo;
            _pFrom = pFrom;
            _pTo = pTo;

            _salesPeople = salesPeople;
            _salesPeopleCodes = salesPeopleCodes;
            _commissions = commissions;
            _commissionsCodes = commissionsCodes;
            _cStatus = cStatus;
            _cStatusCodes = cStatusCodes;

            _allSalesPeople = allSalesPeople;
            _allContractStatuses = allContractStatuses;
            _allCommissionTypes = allCommissionTypes;

            // Must be set before _ReportInitialization, which switches on it; this constructor
            // therefore always produces the summary data and layout.
            _rptType = ReportTypes.Summary;

            //File Initialization
            _ReportInitialization();

            //Report References & Set the Default Report
            CrystalReport = new CrystalReport_SalesPersonPerformance();

            ReportFileName = "CrystalReport_SalesPersonPerformance.rpt";
            bDefaultReport = TxReport.ReportBase.CustReport.bDefault_ReportSalesPersonPerformance;

            //Applying margin
            TopMargin = 250;

		}

        /// <summary>
        /// Detail constructor: it leaves the revenue, status and commission fields unset, and the
        /// detail branch reads none of them.
        /// </summary>
        public Report_SalesPersonPerformance(ReportTypes rptType, string salesPeople, string salesPeopleCodes, 
                                                string sPeriodType, string sPeriodFrom, string sPeriodTo, ArrayList arlPeriods,
                                                bool allSalesPeople)
        {
            //Set parameter variables as instance variable.
            _salesPeople = salesPeople;
            _salesPeopleCodes = salesPeopleCodes;
            _sPeriodType = sPeriodType;
            _sPeriodFrom = sPeriodFrom;
            _sPeriodTo = sPeriodTo;
            _arlPeriods = arlPeriods;

            // Assigned before _ReportInitialization for the same ordering reason as in the summary
            // constructor; the detail Crystal report below is chosen whatever rptType holds.
            _rptType = rptType;
            _allSalesPeople = allSalesPeople;

            //File Initialization
            _ReportInitialization();

            //Report References & Set the Default Report
            CrystalReport = new CrystalReport_SalesPersonPerformanceDetail();

            ReportFileName = "CrystalReport_SalesPersonPerformanceDetail.rpt";
            bDefaultReport = TxReport.ReportBase.CustReport.bDefault_ReportSalesPersonPerformanceDetail;

            //Applying margin
            TopMargin = 250;
        }
        //Main Initialization
        private void _ReportInitialization()
        {
            switch (_rptType)
            {
                case ReportTypes.Detail:
                    _PerformReportTypeDetailInit();
                    break;
                // Summary, and any other value that isn't Detail, lands here.
                default:
                    _PerformReportTypeSummaryInit();
                    break;
            }
        }

        //Subroutine to customize on ReportTypes.Detail
        private void _PerformReportTypeDetailInit()
        {
            // The salesperson master rows come through their own adapter and connection, because
            // this query doesn't touch the temp table created further down.
            string sqlSalesPeople = GenerateSalesPeopleSQL();

            DataSet_SalesPersonPerformance summaryDS = new DataSet_SalesPersonPerformance();

            SqlDataAdapter summaryDA = new SqlDataAdapter(sqlSalesPeople, dbCompany.GetConnection());

            summaryDA.Fill(summaryDS, "SALESPERSON");

            foreach (DataRow spDR in summaryDS.Tables["SALESPERSON"].Rows)
            {
                // Null phone and cell values are left as they are; only non-null values are
                // rewritten through CommonUtility.FormartPhone.
                if (spDR["PHON"] != System.DBNull.Value)
                {
                    spDR["PHON"] = CommonUtility.FormartPhone(Convert.ToString(spDR["PHON"]));
                }
                if (spDR["CELL"] != System.DBNull.Value)
                {
                    spDR["CELL"] = CommonUtility.FormartPhone(Convert.ToString(spDR["CELL"]));
                }
                // Commits the reformatted values, so each row's state goes back to Unchanged
                // instead of Modified.
                spDR.AcceptChanges();
            }

            // One connection is opened and kept open because #TBLPERIODS is a local temp table
            // that lives only in this session. Every fill below reads it, so each of them has to
            // run on this same connection.
            SqlConnection sqlCompanyConnection = dbCompany.GetConnection();
            sqlCompanyConnection.Open();

            //
            // execute sql to create the temp table
            //
            dbCompany.ExcuteSqlNonQuery(_GetCreatePeriodsTempTableSQL(_arlPeriods), sqlCompanyConnection);

            //
            // Get the sales periods
            //
            SqlDataAdapter daSalesPeriods = new SqlDataAdapter(_GetSalesPeriodsSQL(_salesPeopleCodes), sqlCompanyConnection);
            // Each selected rep is crossed with each period, so two reps and three periods give
            // six DTSALESPERIOD rows, ordered by rep code.
            daSalesPeriods.Fill(summaryDS, summaryDS.DTSALESPERIOD.TableName);

            //
            // Get the commissions
            //
            daSalesPeriods = new SqlDataAdapter(_GetSalesRepCommissionsSQL(_salesPeopleCodes), sqlCompanyConnection);
            daSalesPeriods.Fill(summaryDS, summaryDS.SLPRF_COMMISSIONS.TableName);

            //
            // Get the new contracts and its estimated revenue
            //
            daSalesPeriods = new SqlDataAdapter(_GetSalesRepNewContractsAndEstRevSQL(_salesPeopleCodes), sqlCompanyConnection);
            // Reps or periods with no matching contracts get no row in this table or in the
            // following ones; DTSALESPERIOD above is the only table that has every rep and period
            // pair.
            daSalesPeriods.Fill(summaryDS, summaryDS.SLPRF_CNTRNEW.TableName);


            //
            // Get the percentage number of contracts that has close
            //
            daSalesPeriods = new SqlDataAdapter(_GetSalesRepContractsClosePercentageSQL(_salesPeopleCodes), sqlCompanyConnection);
            daSalesPeriods.Fill(summaryDS, summaryDS.SLPRF_CNTRCLOSEPRCNT.TableName);



            //
            // Get all unique from and to status pair
            //
            daSalesPeriods = new SqlDataAdapter(_GetSalesRepContractUniqueStatusPair(_salesPeopleCodes), sqlCompanyConnection);
            daSalesPeriods.Fill(summaryDS, summaryDS.SLPRF_CNTRUNIQUESTATPAIR.TableName);



            //
            // Get the new contract estimated revenue, the closing contract estimated revenue, time spent from the new contract to close
            //
            daSalesPeriods = new SqlDataAdapter(_GetSalesRepContractDayAndEstRevFromNewToClose(_salesPeopleCodes), sqlCompanyConnection);
            daSalesPeriods.Fill(summaryDS, summaryDS.SLPRF_CNTRDAYNESTREVFRMNEWTOCLSE.TableName);




            daSalesPeriods = new SqlDataAdapter(_GetSalesRepContractTimpSpentOnStatus(_salesPeopleCodes), sqlCompanyConnection);
            daSalesPeriods.Fill(summaryDS, summaryDS.SLPRF_CNTRDAYONSTATUS.TableName);

            

            // Closing ends the session, which discards #TBLPERIODS; the next detail build creates
            // it again.
            sqlCompanyConnection.Close();
            
            // ReportDataSet is assigned only after every table has been filled.
            ReportDataSet = summaryDS;
        }
        private void _PerformReportTypeSummaryInit()
        {
            string sqlSalesPeople = GenerateSalesPeopleSQL();
            string sqlSummary = GenerateSummarySQL();

            DataSet_SalesPersonPerformance summaryDS = new DataSet_SalesPersonPerformance();

            SqlDataAdapter summaryDA = new SqlDataAdapter(sqlSalesPeople, dbCompany.GetConnection());
            SqlDataAdapter dataAdapter = new SqlDataAdapter(sqlSummary, dbCompany.GetConnection());

            summaryDA.Fill(summaryDS, "SALESPERSON");
            // SUMMARY holds both per-contract rows and per-status total rows, told apart by the
            // ISSUMMARY value of 0 or 1 produced by GenerateSummarySQL.
            dataAdapter.Fill(summaryDS, "SUMMARY");

            // Same phone formatting as in the detail path; only SALESPERSON rows are changed.
            foreach (DataRow spDR in summaryDS.Tables["SALESPERSON"].Rows)
            {
                if (spDR["PHON"] != System.DBNull.Value)
                {
                    spDR["PHON"] = CommonUtility.FormartPhone(Convert.ToString(spDR["PHON"]));
                }
                if (spDR["CELL"] != System.DBNull.Value)
                {
                    spDR["CELL"] = CommonUtility.FormartPhone(Convert.ToString(spDR["CELL"]));
                }
                spDR.AcceptChanges();
            }

            ReportDataSet = summaryDS;
        }

        //Misc. Functions
        private string GenerateSalesPeopleSQL()
        {
            string strSalesPeopleSQL;

            // Every join is a LEFT OUTER JOIN, so a rep row stays even without a commission type,
            // user or manager. The manager is found in two hops: CD07_MANAGEBY gives the manager's
            // CD07 code, and that row's CD07_USERID is looked up in the user table. With no user
            // record, the ISNULL concatenation yields just ', '.
            strSalesPeopleSQL = "SELECT " + "CD07_CODE AS [CODE], " +
                                        "CD07_DESC AS [NAME], " +
                                        "CD07_ACTIVE AS [ACTIVE], " +
                                    //Address part
                                        "CD07_ADD1 AS [ADD1], " +
                                        "CD07_ADD2 AS [ADD2], " +
                                        "CD07_ADD3 AS [ADD3], " +
                                        "CD07_CITY AS [CITY], " +
                                        "CD07_STAT AS [STAT], " +
                                        "CD07_PZIP AS [PZIP], " +
                                        "CD07_PHON AS [PHON], " +
                                        "CD07_CELL AS [CELL], " +
                                        "CD07_EMAIL AS [EMAIL], " +
                                //Other part
                                        "CD07_SDTE AS [STARTDATE], " +
                                        "CD07_EDTE AS [ENDDATE], " +
                                        "CD31P_DESC AS [COMM], " +
                                //Associate user part
                                        "CD07_USERID AS [USERID], " +
                                        "ISNULL([USER].USER_LNAME, '') + ', ' + " +
                                        "ISNULL([USER].USER_FNAME, '') AS [USERNAME], " +
                                        "[USER].USER_EMAIL AS [USEREMAIL], " +
                                //Manager part
                                        "[MANAGER].USER_CODE AS [MANAGERID], " +
                                        "ISNULL([MANAGER].USER_LNAME, '') + ', ' +" +
                                        "ISNULL([MANAGER].USER_FNAME, '') AS [MANAGERNAME] " +
                                    "FROM CD07 " +
                                    "LEFT OUTER JOIN CD31P " +
                                        "ON CD31P_CODE = CD07_COMMTYPE " +
                                    "LEFT OUTER JOIN MELTEREN_DATA.DBO.[USER] [USER] " +
                                        "ON [USER].USER_CODE = CD07_USERID " +
                                    "LEFT OUTER JOIN " +
                                        "(SELECT CD07_CODE AS [M_CODE], " +
                                            "CD07_USERID AS [MUSER] " +
                                        "FROM CD07) [MCD07] " +
                                        "ON [M_CODE] = CD07_MANAGEBY " +
                                    "LEFT OUTER JOIN MELTEREN_DATA.DBO.[USER] [MANAGER] " +
                                        "ON [MANAGER].USER_CODE = [MUSER] ";
            // When no codes are given the WHERE clause is left off and every CD07 row is returned;
            // otherwise the codes go straight into the list, so 'A','B' becomes IN ('A','B').
            if (_salesPeopleCodes.Length > 0)
            {
                strSalesPeopleSQL += "WHERE CD07_CODE IN (" + _salesPeopleCodes + ") ";
            }
            return strSalesPeopleSQL;
        }
        private string GenerateSummarySQL()
        {
            string strSummarySQL;
            // First half: one row per contract at its latest status, found by joining CP01TP to
            // that contract's MAX(CP01TP_DATE). If two history rows share that date, the contract
            // appears once for each of them. ISSUMMARY 0 marks these rows.
            strSummarySQL = "SELECT CP01HP_SREP AS [SREP], " +
                            "CP01HP_NUMBER AS [NUMBER], " +
                            "CP01HP_DESC AS [DESC], " +
                            "CP01HP_ESTREV AS [ESTREV], " +
                            "CD34P_DESC AS [STATUS], " +

                            //Change date
                            "CP01TP_DATE AS [DATE], " +
                            "0 AS [ISSUMMARY], " +
                            "CD31P_DESC AS [COMM] " +

                            "FROM CP01HP " +
                            "INNER JOIN CP01TP " +
                                "ON CP01TP_CONTRACT = CP01HP_ID " +
                            "INNER JOIN (SELECT CP01TP_CONTRACT, " +
                                            "MAX(CP01TP_DATE) AS DATE " +
                                            "FROM CP01TP " +
                                            "GROUP BY CP01TP_CONTRACT) CP " +
                                "ON CP.CP01TP_CONTRACT = CP01HP_ID " +
                                "AND CP.DATE = CP01TP.CP01TP_DATE " +
                            "INNER JOIN CD34P " +
                                "ON CD34P_CODE = CP01TP.CP01TP_CODE " +
                            "LEFT OUTER JOIN CD31P " +
                                "ON CD31P_CODE = CP01HP_COMMTYPE ";
            //Codes added for filtering purpose
            strSummarySQL += "WHERE CP01HP_ESTREV >= " + _cFrom.ToString() + "AND ";
            // Together with the line above, this keeps contracts whose ESTREV lies in the
            // inclusive range from _cFrom to _cTo. The totals half applies the same bounds again.
            strSummarySQL += "CP01HP_ESTREV <= " + _cTo.ToString();

            if (_salesPeopleCodes.Length > 0)
            {
                //Add the codes.
                strSummarySQL += "AND CP01HP_SREP IN (" + _salesPeopleCodes + ") ";
            }
            // IN (NULL) never evaluates true, so an empty status list returns no rows from this
            // half; the totals half repeats the same rule.
            if (_cStatusCodes.Length > 0)
            {
                //Add the codes.
                strSummarySQL += "AND CD34P_CODE IN (" + _cStatusCodes + ") ";
            }
            else
            {
                //Make it the default to display no record
                strSummarySQL += "AND CD34P_CODE IN (NULL) ";
            }
            // With no commission codes, only contracts whose CP01HP_COMMTYPE equals an empty
            // string match; contracts with a NULL type don't.
            if (_commissionsCodes.Length > 0)
            {
                //Add the codes.
                strSummarySQL += "AND CP01HP_COMMTYPE IN (" + _commissionsCodes + ") ";
            }
            else
            {
                //Make it the default to display no record
                strSummarySQL += "AND CP01HP_COMMTYPE IN ('') ";
            }
            //-----------------------//

            //To show the Summary type of data as well.
            strSummarySQL += "UNION ALL " +
                             "SELECT CP01HP_SREP AS [SREP], " +
                            "'' AS [NUMBER], " +
                            "'' AS [DESC], " +
                            "SUM(CP01HP_ESTREV) AS [ESTREV], " +
                            "CD34P_DESC AS [STATUS], " +
                            "'' AS [DATE], " +
                            "1 AS [ISSUMMARY], " +
                            "'' AS [COMM] " +

                            "FROM CP01HP " +
                            "INNER JOIN CP01TP " +
                                "ON CP01TP_CONTRACT = CP01HP_ID " +
                            "INNER JOIN (SELECT CP01TP_CONTRACT, " +
                                            "MAX(CP01TP_DATE) AS DATE " +
                                            "FROM CP01TP " +
                                            "GROUP BY CP01TP_CONTRACT) CP " +
                                "ON CP.CP01TP_CONTRACT = CP01HP_ID " +
                                "AND CP.DATE = CP01TP.CP01TP_DATE " +
                            "INNER JOIN CD34P " +
                                "ON CD34P_CODE = CP01TP.CP01TP_CODE " +
                            "WHERE CD34P_CODE IN (SELECT CD34P_CODE FROM CD34P) AND " +
                                    "CP01HP_ESTREV >= " + _cFrom.ToString() + " AND " +
                                    "CP01HP_ESTREV <= " + _cTo.ToString();
            // The half after UNION ALL takes the same latest-status rows, groups them by rep and
            // status, and sums ESTREV with ISSUMMARY 1. Its blank columns keep the column list
            // matching the first half. Its filters repeat the first half's so the totals cover the
            // same contracts: a rep with two filtered contracts in one status, at 100 and 250,
            // gets one total row of 350.
            if (_salesPeopleCodes.Length > 0)
            {
                //Add the codes.
                strSummarySQL += " AND CP01HP_SREP IN (" + _salesPeopleCodes + ") ";
            }
            if (_cStatusCodes.Length > 0)
            {
                //Add the codes.
                strSummarySQL += "AND CD34P_CODE IN (" + _cStatusCodes + ") ";
            }
            else
            {
                //Make it the default to display no record
                strSummarySQL += "AND CD34P_CODE IN (NULL) ";
            }
            if (_commissionsCodes.Length > 0)
            {
                //Add the codes.
                strSummarySQL += "AND CP01HP_COMMTYPE IN (" + _commissionsCodes + ") ";
            }
            else
            {
                //Make it the default to display no record
                strSummarySQL += "AND CP01HP_COMMTYPE IN ('') ";
            }
            // Grouping is by status description rather than code, so two status codes that share a
            // description are summed into one row.
            strSummarySQL += "GROUP BY CP01HP_SREP, CD34P_DESC ";

            return strSummarySQL;
        }

        /// <summary>
        /// Sets the header parameters from the fields stored at construction, choosing the detail
        /// or the summary set by _rptType, then writes an audit entry; it always returns true.
        /// </summary>
        public override bool CustomizeReport()
        {
            //create text to be displayed on the R Panel
            string[] rpFields = {
                MelveZo.User.strUserId,
               " ",
                DateTime.Today.ToString("MM/dd/yyyy"),
               " ",
                DateTime.Now.ToShortTimeString()
            };
            //set custom parameter to pass in the rpFields 
            string sTemp = string.Concat(rpFields);
            // The User text is the user id, the date and the short time, separated by spaces; in
            // the "MM/dd/yyyy" format the slash becomes the culture's date separator.
            SetDiscreteParameterValue("User", sTemp);
            SetDiscreteParameterValue("Company", new TxObjects.TxCompany(true).Name);

            //For Detail report
            if (_rptType == ReportTypes.Detail)
            {
                //Sales Person
                if (_allSalesPeople == true)
                {
                    SetDiscreteParameterValue("SalesPersonList", "All Sales  Representatives");
                }
                else
                {
                    SetDiscreteParameterValue("SalesPersonList", "Sales Representative : " + _salesPeople);
                }

                //PeriodType
                SetDiscreteParameterValue("PeriodType", "Period Type : " + _sPeriodType);
                // The count is the number of entries in _arlPeriods, the same list that filled
                // #TBLPERIODS, so it matches the number of period rows per rep.
                SetDiscreteParameterValue("NumberPeriod", "Number of Period(s) : " + _arlPeriods.Count);
                SetDiscreteParameterValue("PeriodRange", "Period Range : " + _sPeriodFrom + " to " + _sPeriodTo);
            }
            //For Summary report
            else
            {
                //Sales Person
                if (_allSalesPeople == true)
                {
                    SetDiscreteParameterValue("SalesPersonList", "All Sales  Representatives");
                }
                else
                {
                    SetDiscreteParameterValue("SalesPersonList", "Sales Representative : " + _salesPeople);
                }

                //Contract Status Check boxes
                if (_allContractStatuses == false)
                {
                    // Status and commission wording uses the display strings, not the codes; the
                    // flags alone decide between the list and the "All" text.
                    SetDiscreteParameterValue("ContractStatusList", "Contract Statuses : " + _cStatus);
                }
                else
                {
                    SetDiscreteParameterValue("ContractStatusList", "All Contract Status");
                }

                //Commission Type Check boxes
                if (_allCommissionTypes == false)
                {
                    SetDiscreteParameterValue("CommissionTypeList", "Commission Types : " + _commissions);
                }
                else
                {
                    SetDiscreteParameterValue("CommissionTypeList", "All Commission Types");
                }

                //Estimated revenue: From to
                SetDiscreteParameterValue("ContractEstimatedRevenue", 
                    "Contract Estimated Revenue: From $" + _cFrom.ToString() + " to $" + _cTo.ToString());
                SetDiscreteParameterValue("ProspectEstimatedRevenue",
                    "Prospect Estimated Revenue: From $" + _pFrom.ToString() + " to $" + _pTo.ToString());
            }

            //Write Audit Log
            string sMsg = "";
            // Built and written as a PRINT event for both layouts, each time this method runs,
            // naming the rep display list, the current time and the user id.
            sMsg = "Sales Reps. Performance Report (" + _salesPeople + ") was previewed/printed at " + 
                System.DateTime.Now + " by " + MelveZo.User.strUserId;
            MelveZo.TxLogging.TxLog.WriteEventLog(MelveZo.TxLogging.TxLog.LogTypes.PRINT, sMsg, -1, -1, -1);

            return true;
        }

        private string _GetSalesRepContractTimpSpentOnStatus(string sSalesReps)
        {
            string sql = "";

            // For each history entry in a period that has a change date, DAYONSTATUS counts day
            // boundaries from the entry date to the change date, so an entry changed four calendar
            // days later gives 4. Entries without a change date are dropped, and an entry repeats
            // for each period that contains its date.
            sql += @"  
select SRCODE, STARTP, ENDP, CNTRNUM, CNTRDATE,CNTRCHGDATE, CNTRSTATCODE, datediff(day, CNTRDATE,  CNTRCHGDATE) as DAYONSTATUS from 
( " + _GetAllSalesRepsContracts(sSalesReps) + @"
) ALLCONTRACTS
where CNTRCHGDATE is not null

                   ";

            return sql;
        }


        private string _GetSalesRepContractDayAndEstRevFromNewToClose(string sSalesReps)
        {
            string sql = "";

            // For each rep, period and contract, pairs the earliest entry at the lowest CD34P
            // sequence with the latest entry at the highest sequence. The inner join keeps only
            // contracts that reached both within the same period. Revenue comes from the CP01TP
            // row at each date, with NULL taken as 0, so a contract at 1000 first and 1500 last
            // gives ESTREVFROMNEWTOCLOSE 500. DISTINCT drops identical rows that the date-based
            // joins back to CP01TP can repeat.
            sql += @"  
select distinct TBLCONTRACTNEW.SRCODE, TBLCONTRACTNEW.STARTP, TBLCONTRACTNEW.ENDP, TBLCONTRACTNEW.CNTRNUM, 
TBLCONTRACTNEW.CNTRDATE as CNTRNEWDATE, isnull(TBLCONTRACTNEW.ESTREV,0) as NEWESTREV, 
TBLCONTRACTCOMP.CNTRDATE as CNTRCOMPDATE, isnull(TBLCONTRACTCOMP.ESTREV,0) as COMPESTREV,
datediff( day, TBLCONTRACTNEW.CNTRDATE, TBLCONTRACTCOMP.CNTRDATE) as DAYFROMNEWTOCLOSE,
isnull(TBLCONTRACTCOMP.ESTREV,0) - isnull(TBLCONTRACTNEW.ESTREV,0) as ESTREVFROMNEWTOCLOSE
from
(
select SRCODE, STARTP, ENDP, CNTRNUM, CNTRDATE, CP01tp.CP01tp_ESTREV as ESTREV from
(
select SRCODE, STARTP, ENDP, CNTRHPID, CNTRNUM, MIN(CNTRDATE) as CNTRDATE from 
( " + _GetAllSalesRepsContracts(sSalesReps) + @"
) ALLCONTRACTS
where CNTRSEQU in ( select min(cd34p.cd34p_sequ) from cd34p)
group by SRCODE, STARTP, ENDP, CNTRHPID, CNTRNUM
) ALLCONTRACTSMINDATE 
left outer join CP01tp on CNTRHPID = CP01tp.CP01tp_CONTRACT and CNTRDATE = CP01tp.CP01tp_Date 
) TBLCONTRACTNEW

inner join

(
select SRCODE, STARTP, ENDP, CNTRNUM, CNTRDATE, CP01tp.CP01tp_ESTREV as ESTREV from
(
select SRCODE, STARTP, ENDP, CNTRHPID, CNTRNUM, max(CNTRDATE) as CNTRDATE from 
( " + _GetAllSalesRepsContracts(sSalesReps) + @"
) ALLCONTRACTS
where CNTRSEQU in ( select max(cd34p.cd34p_sequ) from cd34p)
group by SRCODE, STARTP, ENDP, CNTRHPID, CNTRNUM
) ALLCONTRACTSMINDATE 
left outer join CP01tp on CNTRHPID = CP01tp.CP01tp_CONTRACT and CNTRDATE = CP01tp.CP01tp_Date 
) TBLCONTRACTCOMP
on
TBLCONTRACTNEW.SRCODE = TBLCONTRACTCOMP.SRCODE and 
TBLCONTRACTNEW.STARTP = TBLCONTRACTCOMP.STARTP and 
TBLCONTRACTNEW.ENDP = TBLCONTRACTCOMP.ENDP and 
TBLCONTRACTNEW.CNTRNUM = TBLCONTRACTCOMP.CNTRNUM
                   ";

            return sql;
        }

        private string _GetSalesRepContractUniqueStatusPair(string sSalesReps)
        {
            string sql = "";

            // For each rep, period and contract, joins the earliest history entry in the period
            // (from) to the latest one (to), giving the status code, description and history
            // revenue for each. The CNTRDATE < condition drops contracts whose earliest and latest
            // dates there are equal, such as a contract with a single entry in the period. Several
            // history rows on one matched date each produce their own row.
            sql += @"  
select CONTRACTSFROM.SRCODE, CONTRACTSFROM.STARTP, CONTRACTSFROM.ENDP, CONTRACTSFROM.CNTRNUM, CONTRACTSFROM.CNTRDATE as CNTRFROMDATE, 
CONTRACTSFROM.CNTRCODE as CNTRFROMCODE, CONTRACTSFROM.CNTRCODEDESC as CNTRFROMCODEDESC,
CONTRACTSFROM.ESTREV as CNTRFROMESTREV, CONTRACTSTO.CNTRDATE as CNTRTODATE, 
CONTRACTSTO.CNTRCODE as CNTRTOCODE, CONTRACTSTO.CNTRCODEDESC as CNTRTOCODEDESC, CONTRACTSTO.ESTREV as CNTRTOESTREV from
(
select SRCODE, STARTP, ENDP, CNTRNUM, CNTRDATE, CP01tp.CP01tp_Code as CNTRCODE, CD34P.CD34P_DESC as CNTRCODEDESC, CP01tp.CP01tp_ESTREV as ESTREV from
(
select SRCODE, STARTP, ENDP, CNTRHPID, CNTRNUM, MIN(CNTRDATE) as CNTRDATE from 
( " + _GetAllSalesRepsContracts(sSalesReps) + @"
) ALLCONTRACTS
group by SRCODE, STARTP, ENDP, CNTRHPID, CNTRNUM ) ALLCONTRACTSMINDATE 
left outer join CP01tp on CNTRHPID = CP01tp.CP01tp_CONTRACT and CNTRDATE = CP01tp.CP01tp_Date 
left outer join CD34P on CP01tp.CP01tp_Code = CD34P.CD34P_CODE
) CONTRACTSFROM

inner join

(
select SRCODE, STARTP, ENDP, CNTRNUM, CNTRDATE, CP01tp.CP01tp_Code as CNTRCODE, CD34P.CD34P_DESC as CNTRCODEDESC, CP01tp.CP01tp_ESTREV as ESTREV  from
(
select SRCODE, STARTP, ENDP, CNTRHPID, CNTRNUM, MAX(CNTRDATE) as CNTRDATE from 
( " + _GetAllSalesRepsContracts(sSalesReps) + @"
) ALLCONTRACTS
group by SRCODE, STARTP, ENDP, CNTRHPID, CNTRNUM ) ALLCONTRACTSMINDATE 
left outer join CP01tp on CNTRHPID = CP01tp.CP01tp_CONTRACT and CNTRDATE = CP01tp.CP01tp_Date 
left outer join CD34P on CP01tp.CP01tp_Code = CD34P.CD34P_CODE
) CONTRACTSTO
on 
CONTRACTSFROM.SRCODE = CONTRACTSTO.SRCODE and
CONTRACTSFROM.STARTP = CONTRACTSTO.STARTP and
CONTRACTSFROM.ENDP = CONTRACTSTO.ENDP and
CONTRACTSFROM.CNTRNUM = CONTRACTSTO.CNTRNUM and
CONTRACTSFROM.CNTRDATE < CONTRACTSTO.CNTRDATE
                   ";

            return sql;
        }


        private string _GetSalesRepNewContractsAndEstRevSQL(string sSalesReps)
        {
            string sql = "";

            // Per rep and period, counts contracts with an entry at the lowest CD34P sequence
            // inside that period and sums their header revenue CNTRESTREV. The inner grouping by
            // contract number collapses repeated entries, so a contract entered twice at that
            // status in one period counts once.
            sql += @"  
select SRCODE, STARTP, ENDP, count(CNTRNUM) as CNTRNUMTOTAL, sum(CNTRESTREV) as CNTRESTREVTOTAL from
(
select SRCODE, STARTP, ENDP, CNTRNUM, CNTRESTREV, MIN(CNTRDATE) as CNTRDATE from 
( " + _GetAllSalesRepsContracts(sSalesReps) + @"
) ALLCONTRACTS
where CNTRSEQU in ( select min(cd34p.cd34p_sequ) from cd34p)
group by SRCODE, STARTP, ENDP, CNTRNUM, CNTRESTREV
) TMPTBL
group by SRCODE, STARTP, ENDP

                   ";

            return sql;
        }

        private string _GetSalesRepContractsClosePercentageSQL(string sSalesReps)
        {
            string sql = "";

            // TOTALCONTRACTS counts the distinct contracts with any entry in the period, and
            // COMPLETEDCONTRACTS counts those with an entry at the highest CD34P sequence. The
            // left join with ISNULL turns a missing completed count into 0. Both counts are cast
            // to decimal before dividing so the ratio isn't cut by integer division: 1 of 4 gives
            // 25.
            sql += @"  
select TOTALCONTRACTS.SRCODE, TOTALCONTRACTS.STARTP, TOTALCONTRACTS.ENDP, CNTRNUMTOTAL as TOTALCONTRACTS, isnull(CNTRNUMCOMPLETED,0) as COMPLETEDCONTRACTS, 
isnull(cast(CNTRNUMCOMPLETED as decimal(18,2))/cast(CNTRNUMTOTAL as decimal(18,2))*100, 0) as CLOSEPERCENT from 
(
select SRCODE, STARTP, ENDP, count(CNTRNUM) as CNTRNUMTOTAL from
(
select SRCODE, STARTP, ENDP, CNTRNUM, MAX(CNTRDATE) as CNTRDATE from 
( " + _GetAllSalesRepsContracts(sSalesReps) + @" ) ALLCONTRACTS
group by SRCODE, STARTP, ENDP, CNTRNUM
) TMPTBL
group by SRCODE, STARTP, ENDP
) TOTALCONTRACTS

left outer join

(
select SRCODE, STARTP, ENDP, count(CNTRNUM) as CNTRNUMCOMPLETED from
(
select SRCODE, STARTP, ENDP, CNTRNUM, MAX(CNTRDATE) as CNTRDATE from 
( " + _GetAllSalesRepsContracts(sSalesReps) + @") ALLCONTRACTS
where CNTRSEQU in ( select max(cd34p.cd34p_sequ) from cd34p)
group by SRCODE, STARTP, ENDP, CNTRNUM
) TMPTBL
group by SRCODE, STARTP, ENDP
) COMPLETEDCONTRACTS
on
COMPLETEDCONTRACTS.STARTP = TOTALCONTRACTS.STARTP and 
COMPLETEDCONTRACTS.ENDP = TOTALCONTRACTS.ENDP and 
COMPLETEDCONTRACTS.SRCODE = TOTALCONTRACTS.SRCODE

                   ";

            return sql;
 
        }


        private string _GetSalesRepCommissionsSQL(string sSalesReps)
        {
            string sql = "";
            // Uses the contract's own commission type, or the rep's CD07 type when that is NULL,
            // then sums CNTRESTREV per rep, period and type together with the CD31P description; a
            // type with no CD31P row keeps a NULL description.
            sql += @"
select SRCODE, STARTP, ENDP, COMMTYPE, CD31P.CD31P_DESC as COMMTYPEDESC, sum(CNTRESTREV) as SUMCNTRESTREV from
(
select SRCODE, STARTP, ENDP, CNTRESTREV, isnull(CNTRCOMMTYPE,SRCOMMTYPE) as COMMTYPE, MAX(CNTRDATE) as CNTRDATE from 
( " + _GetAllSalesRepsContracts(sSalesReps) + @") ALLCONTRACTS
group by SRCODE, STARTP, ENDP, CNTRESTREV, isnull(CNTRCOMMTYPE,SRCOMMTYPE)
) TMPTBL LEFT OUTER JOIN 
			CD31P on TMPTBL.COMMTYPE = CD31P.CD31P_CODE
group by SRCODE, STARTP, ENDP,COMMTYPE, CD31P.CD31P_DESC
";
            return sql;
        }

        private string _GetAllSalesRepsContracts(string sSalesReps)
        {
            string sql = "";

            // Shared base for the detail queries: one row per contract history entry for each
            // period that contains the entry's date, with rep, header, history and status columns.
            // The RIGHT OUTER JOIN keeps contracts whose rep has no CD07 row. The BETWEEN test,
            // inclusive at both ends, drops contracts with no history, since a NULL date is never
            // inside a range. Every caller embeds this text as a derived table, so the connection
            // must already hold #TBLPERIODS.
            sql += @"  
                
SELECT     
CP01hp.CP01hp_SREP AS SRCODE,
STARTP,
ENDP,
cd07.CD07_COMMTYPE AS SRCOMMTYPE,
cd07.CD07_DESC AS SRNAME,
CP01hp.CP01hp_ESTREV AS CNTRESTREV, 
CP01hp.CP01hp_COMMTYPE AS CNTRCOMMTYPE, 
CP01hp.CP01hp_NUMBER AS CNTRNUM, 
CP01hp.CP01hp_ID AS CNTRHPID, 
CP01tp.CP01tp_DATE AS CNTRDATE, 
CP01tp.CP01tp_CODE AS CNTRSTATCODE, 
CP01tp.CP01tp_ESTREV AS CNTRHSTRYESTREV, 
CP01tp.CP01tp_CHGDATE AS CNTRCHGDATE, 
CD34P.CD34P_SEQU AS CNTRSEQU,  
CD34P.CD34P_DESC AS CNTRSTATDESC
FROM         cd07 RIGHT OUTER JOIN
                       CP01hp ON cd07.CD07_CODE = CP01hp.CP01hp_SREP LEFT OUTER JOIN
                      CP01tp ON CP01hp.CP01hp_ID = CP01tp.CP01tp_CONTRACT LEFT OUTER JOIN
                      CD34P ON CP01tp.CP01tp_CODE = CD34P.CD34P_CODE
cross join #TBLPERIODS
WHERE (cast(CP01tp.CP01tp_DATE as smalldatetime) between STARTP and ENDP) and CP01hp.CP01hp_SREP in (" + sSalesReps + @")
            
            ";

            return sql;
        }

        private string _GetSalesPeriodsSQL(string sSalesReps)
        {
            string sql = "";

            // Crosses the chosen reps with every period, so each rep/period pair has a row even
            // when the other detail tables have none for it.
            sql += @"  select CD07_CODE as SRCODE, CD07_DESC as SRNAME, STARTP, ENDP from CD07
                        cross join #TBLPERIODS
                        where CD07.CD07_CODE in (" + sSalesReps + @")
                        order by CD07_CODE";

            return sql;
        }

        private string _GetCreatePeriodsTempTableSQL(ArrayList _arlPeriods)
        {
            string sql = "";

            // Drops any #TBLPERIODS left on this session before creating it, so the batch can run
            // twice on one connection without an already-exists error.
            sql += @"  if OBJECT_ID('tempdb..#TBLPERIODS') is not null
                            drop table #TBLPERIODS
                        create table #TBLPERIODS (STARTP smalldatetime, ENDP smalldatetime) ";


            // Writes one INSERT per list entry, item 0 as start and item 1 as end, in the current
            // culture's short date format, which SQL Server then parses under the session's date
            // settings. Three entries give three rows; an empty list leaves the table empty, and
            // every cross join with it then returns nothing.
            foreach(object[] row in _arlPeriods)
            {
                sql += " INSERT INTO #TBLPERIODS(STARTP, ENDP) VALUES ('" + ((DateTime)row[0]).ToShortDateString() + "','" + ((DateTime)row[1]).ToShortDateString() + "') \n";
            }

            return sql;
        }
    }
}
