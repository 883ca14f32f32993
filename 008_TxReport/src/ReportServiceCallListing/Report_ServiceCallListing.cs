/*
 * Builds the SQL and header parameters for two Crystal reports over service calls: a ticket for
 * one call, and a filtered listing of many calls. One constructor stores a single call number; the
 * other stores every listing filter choice. CustomizeReport runs later and picks the query builder
 * by the call number. It loads the rows into table "sc01" and swaps that DataSet in as the
 * report's data. The listing builder also sets most display parameters as it goes, and it calls
 * parseSpecificList to split the keyword text.
 */
using CrystalDecisions.Shared;
using System;
using System.Collections;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using TxObjects;
using MelveZo;
using TxReport.ReportBase;

namespace TxReport.ReportServiceCallListing
{
    /// <summary>
    /// Fields hold constructor arguments until CustomizeReport turns them into SQL; for a ticket
    /// the listing fields keep their defaults.
    /// </summary>
    public class Report_ServiceCallListing : TxReport.ReportBase.TxReport
    {
        private string _reportType;
        /// <summary>
        /// "Number", "Urgency" and "Type" pick those sort columns; any other value sorts by promise
        /// date.
        /// </summary>
        private string _orderBy;
        /// <summary>
        /// Only the exact value "Range" enables the call-date filter; the same holds for
        /// _promiseDate.
        /// </summary>
        private string _callDate;
        private string _promiseDate;
        /// <summary>
        /// "Range", "Specific" and "Customer Type" add a customer filter; any other value adds none
        /// and is shown as given.
        /// </summary>
        private string _customers;
        private DateTime _callFromDate;
        private DateTime _callToDate;
        private DateTime _promiseFromDate;
        private DateTime _promiseToDate;
        private int _rangeFromCustomers;
        private int _rangeToCustomers;
        /// <summary>
        /// Elements are unboxed with (int) when the SQL is built, so they must be boxed ints.
        /// </summary>
        private ArrayList _arraySpecCust;
        private Boolean _printSysNotes;
        private string _callType;
        private string _callStatus;
        private string _urgency;
        /// <summary>
        /// "" means no user filter and "**" means unassigned; anything else is a user code, or a
        /// driver number when _isDriver is set.
        /// </summary>
        private string _user;
        /// <summary>
        /// Chooses which sc01 user columns _user is matched against: "All Users", "Received By",
        /// "Modified By", "Closed By" or "Assigned To".
        /// </summary>
        private string _userType;
        private string _keywords;
        /// <summary>
        /// Elements are cast to string and matched against cm03_custtype.
        /// </summary>
        private ArrayList _arrayCustTypes;
        /// <summary>
        /// Makes the name lookup use rm04, and makes "Received By" match sc01_driv instead of
        /// sc01_urec.
        /// </summary>
        private bool _isDriver;
        /// <summary>
        /// -1 selects the listing query; any other value is the sc01_call of the single ticket to
        /// print.
        /// </summary>
        private int _nCallid = -1;

        /// <summary>
        /// Ticket setup: portrait ticket layout. Only the call number and notes flag are kept, so
        /// listing filters stay unset.
        /// </summary>
        public Report_ServiceCallListing(int nCallID, Boolean printSystemNotes) //this is for the Service Call Ticket
        {
            TopMargin = 500;
            CrystalReport = new CrystalReport_ServiceCallTicket();
            ReportDataSet = new Dataset_ServiceCallListing();
            ReportFileName = "CrystalReport_ServiceCallTicket.rpt";
            bDefaultReport = CustReport.bDefault_ReportServiceCallTicket;
            ReportOrientation = TxReportOrientation.Portrait;

            _nCallid = nCallID;
            _printSysNotes = printSystemNotes;
        }

        /// <summary>
        /// Listing setup: landscape listing layout, with every filter choice copied into the fields
        /// for _buildQueryForServiceCallListing.
        /// </summary>
        public Report_ServiceCallListing(string reportType, string orderBy
                                                    , string callDate, string promiseDate, string customers
                                                    , DateTime callFromDate, DateTime callToDate, DateTime promiseFromDate
                                                    , DateTime promiseToDate, int rangeFromCustomers, int rangeToCustomers
                                                    , ArrayList specificCustomers, Boolean printSystemNotes, string callType
                                                    , string callStatus, string Urgency, string User, string UserType, string Keywords
                                                    , ArrayList customerTypes, bool isDriver)
        {
            TopMargin = 500;
            CrystalReport = new CrystalReport_ServiceCallListing();
            ReportDataSet = new Dataset_ServiceCallListing();
            ReportFileName = "CrystalReport_ServiceCallListing.rpt";
            bDefaultReport = CustReport.bDefault_ReportServiceCallListing;
            ReportOrientation = TxReportOrientation.Landscape;

            _reportType = reportType;
            _orderBy = orderBy;
            _callDate = callDate;
            _promiseDate = promiseDate;
            _customers = customers;
            _callFromDate = callFromDate;
            _callToDate = callToDate;
            _promiseFromDate = promiseFromDate;
            _promiseToDate = promiseToDate;
            _rangeFromCustomers = rangeFromCustomers;
            _rangeToCustomers = rangeToCustomers;
            _arraySpecCust = specificCustomers;
            _printSysNotes = printSystemNotes;
            _callType = callType;
            _callStatus = callStatus;
            _urgency = Urgency;
            _user = User;
            _userType = UserType;
            _keywords = Keywords;
            _arrayCustTypes = customerTypes;
            _isDriver = isDriver;
        }

        /// <summary>
        /// Chooses the query by _nCallid, runs it, sets the shared header parameters and hands the
        /// filled DataSet to the report; it always returns true.
        /// </summary>
        public override bool CustomizeReport()
        {
            DataSet ds01 = new DataSet();

            string query;
            if (_nCallid == -1)
            {
                query = _buildQueryForServiceCallListing();
            }
            else
            {
                query = _buildQueryForServiceCallTicket();
            }

            // The query's rows land in table "sc01" of a fresh DataSet, whichever builder produced
            // it.
            dbCompany.GetTableIntoDataSet(ref ds01, "sc01", query);
            Boolean showService = true;
            // A company type whose first character is "0" sets ShowSite to false.
            if (User.sCompanyType.Substring(0, 1) == "0")
            {
                showService = false;
            }
            SetDiscreteParameterValue("CurrUser", User.strUserId);
            SetDiscreteParameterValue("ShowSite", showService);
            TxCompany company = new TxCompany(true);
            SetDiscreteParameterValue("CompanyName", company.Name);
            SetDiscreteParameterValue("PrintSysNotes", _printSysNotes);

            // Only the listing gets ReportType; the ticket constructor has no report type to pass.
            if (_nCallid == -1)
            {
                SetDiscreteParameterValue("ReportType", _reportType);
            }
            // Replaces the typed dataset set in the constructor with the untyped one just filled.
            ReportDataSet = ds01;
            return true;
        }

        /// <summary>
        /// Turns each filter into a parenthesised SQL fragment and sets a matching display
        /// parameter. It ANDs the fragments into strWhere and returns one batch: DECLAREs for date
        /// bounds, then the select with joins, WHERE and ORDER BY.
        /// </summary>
        private string _buildQueryForServiceCallListing()
        {
            string query = "";
            string strCallDate = "";
            string strPromiseDate = "";
            string strCustomers = "";
            string strUserType = "";
            string strCallType = "";
            string strUrgency = "";
            string strOrderBy = "";
            string strKeyword = "";
            string strKeyword_SC01 = "";
            DataView dvUser;

            SetDiscreteParameterValue("CallStatus", _callStatus);

            // Only the header text is chosen here; the SQL filter for the user is built further
            // down.
            if (_user.Equals(""))
            {
                SetDiscreteParameterValue("User", "All Users");
            }
            else if (_user == "**")
            {
                SetDiscreteParameterValue("User", "Unassigned");
            }
            else
            {
                string name = "";
                if (_isDriver)
                {
                    // Driver names come from rm04 as "Last, First"; the comma is added only when
                    // both parts are non-empty.
                    dvUser = dbCompany.GetDataView("select isnull(rm04_lnam,'') + case when isnull(rm04_fnam,'') <> '' and isnull(rm04_lnam,'') <> '' then ', ' else '' end + isnull(rm04_fnam,'') as user_name from rm04 where rm04_numb='" + CommonUtility.CheckSingleQuotation(_user) + "'", "rm04");
                    if (dvUser != null && dvUser.Count > 0)
                    {
                        name = dvUser[0]["USER_NAME"].ToString();
                    }
                }
                else
                {
                    // When both name parts are empty the concatenation is just ", ", which the
                    // CASE maps to an empty name.
                    dvUser = dbDATA.GetDataView("select CASE CAST(USER_LNAME as nvarchar(50)) + ', ' + CAST(USER_FNAME as nvarchar(50)) when ', ' then '' else CAST(USER_LNAME as nvarchar(50)) + ', ' + CAST(USER_FNAME as nvarchar(50)) END AS USER_NAME from [USER] WHERE USER_CODE = '" + CommonUtility.CheckSingleQuotation(_user) + "'", "USER");
                    if (dvUser != null && dvUser.Count > 0)
                    {
                        name = dvUser[0]["USER_NAME"].ToString();
                    }
                }
                SetDiscreteParameterValue("User", name);
            }

            // Any other status value adds no status condition.
            if (_callStatus.Equals("Open Issues"))
            {
                query = query + "(sc01.sc01_dclo is null)";
            }
            else if (_callStatus.Equals("Closed Issues"))
            {
                query = query + "(sc01.sc01_dclo is not null)";
            }

            string customerList = "";
            if (_customers.Equals("Range"))
            {
                // Both range bounds are inclusive.
                strCustomers = strCustomers + ("(sc01.sc01_cust >= " + _rangeFromCustomers + " and sc01.sc01_cust <= " + _rangeToCustomers + ")");
                SetDiscreteParameterValue("Customers", _rangeFromCustomers.ToString() + " to " + _rangeToCustomers.ToString());
            }
            else if (_customers.Equals("Specific"))
            {
                // For customers 12 and 40 this builds "sc01.sc01_cust = 12 OR sc01.sc01_cust = 40
                // OR "; trimming 4 characters gives "(sc01.sc01_cust = 12 OR sc01.sc01_cust =
                // 40)", and the display becomes "12, 40".
                for (int i = 0; i < _arraySpecCust.Count; i++)
                {
                    strCustomers = strCustomers + ("sc01.sc01_cust = " + (int)_arraySpecCust[i] + " OR ");
                    customerList = customerList + (int)_arraySpecCust[i] + ", ";
                }
                // An empty list leaves strCustomers empty, so no customer condition is added and
                // the display is blank.
                if (_arraySpecCust.Count > 0)
                {
                    strCustomers = "(" + strCustomers.Substring(0, strCustomers.Length - 4) + ")";
                    customerList = customerList.Substring(0, customerList.Length - 2);
                }
                SetDiscreteParameterValue("Customers", customerList);
            }
            else if (_customers.Equals("Customer Type"))
            {
                // cm03_custtype resolves through the cm03 join in the main query; in the route
                // subqueries it resolves through the extra CM03 join added via `from`.
                for (int i = 0; i < _arrayCustTypes.Count; i++)
                {
                    strCustomers = strCustomers + ("cm03_custtype = '" + CommonUtility.CheckSingleQuotation((string)_arrayCustTypes[i]) + "' OR ");
                    customerList = customerList + _arrayCustTypes[i] + ", ";
                }
                if (_arrayCustTypes.Count > 0)
                {
                    strCustomers = "(" + strCustomers.Substring(0, strCustomers.Length - 4) + ")";
                    customerList = customerList.Substring(0, customerList.Length - 2);
                }
                SetDiscreteParameterValue("Customers", "Type(s) : " + customerList);
            }
            else
            {
                SetDiscreteParameterValue("Customers", _customers);
            }

            // "**" becomes "", so ISNULL(sc01_uagn,'') = '' matches calls with no assignee.
            string userToCheck = (_user == "**" ? "" : CommonUtility.CheckSingleQuotation(_user));

            // With "All Users" a call matches when _user received, modified, closed or is assigned
            // to it.
            if (_userType.Equals("All Users"))
            {
                if (!_user.Equals(""))
                {
                    strUserType = strUserType + "(sc01.sc01_urec = '" + userToCheck + "' OR sc01.sc01_umod = '" + userToCheck + "' OR sc01.sc01_uclo = '" + userToCheck + "' or isnull(sc01.sc01_uagn,'') = '" + userToCheck + "')";
                }
            }
            else if (_userType.Equals("Received By"))
            {
                // Received, modified and closed filters use the raw _user, not userToCheck.
                if (!_user.Equals(""))
                {
                    if (!_isDriver)
                    {
                        strUserType = strUserType + "(sc01.sc01_urec = '" + CommonUtility.CheckSingleQuotation(_user) + "')";
                    }
                    else
                    {
                        strUserType = strUserType + "(sc01.sc01_driv='" + CommonUtility.CheckSingleQuotation(_user) + "')";
                    }
                }
            }
            else if (_userType.Equals("Modified By"))
            {
                if (!_user.Equals(""))
                {
                    strUserType = strUserType + "(sc01.sc01_umod = '" + CommonUtility.CheckSingleQuotation(_user) + "')";
                }
            }
            else if (_userType.Equals("Closed By"))
            {
                if (!_user.Equals(""))
                {
                    strUserType = strUserType + "(sc01.sc01_uclo = '" + CommonUtility.CheckSingleQuotation(_user) + "')";
                }
            }
            else if (_userType.Equals("Assigned To"))
            {
                if (!_user.Equals(""))
                {
                    strUserType = strUserType + "(ISNULL(sc01.sc01_uagn,'') = '" + userToCheck + "')";
                }
            }

            // The fragment refers to @dateCallFrom and @dateCallTo, which are declared further
            // down only when this fragment is non-empty.
            if (_callDate.Equals("Range"))
            {
                SetDiscreteParameterValue("CallDateRange", _callFromDate.ToString("MMMM dd, yyyy") + " to " + _callToDate.ToString("MMMM dd, yyyy"));
                strCallDate = strCallDate + "(sc01.sc01_drec >= @dateCallFrom and sc01.sc01_drec <= @dateCallTo)";
            }
            else
            {
                SetDiscreteParameterValue("CallDateRange", "All Dates");
            }

            if (_promiseDate.Equals("Range"))
            {
                SetDiscreteParameterValue("PromiseDateRange", _promiseFromDate.ToString("MMMM dd, yyyy") + " to " + _promiseToDate.ToString("MMMM dd, yyyy"));
                strPromiseDate = strPromiseDate + "(sc01.sc01_pdte >= @datePromiseFrom and sc01.sc01_pdte <= @datePromiseTo)";
            }
            else
            {
                SetDiscreteParameterValue("PromiseDateRange", "All Dates");
            }

            if (!_callType.Equals(""))
            {
                strCallType = strCallType + "(sc01.sc01_type = '" + CommonUtility.CheckSingleQuotation(_callType) + "')";
                // The header shows the cd18 description rather than the type code.
                DataView dvType = dbCompany.GetDataView("select * from cd18 where cd18_code = '" + CommonUtility.CheckSingleQuotation(_callType) + "'", "cd18");
                SetDiscreteParameterValue("CallType", dvType[0]["cd18_desc"].ToString());
            }
            else
            {
                SetDiscreteParameterValue("CallType", "All Types");
            }

            if (!_urgency.Equals(""))
            {
                strUrgency = strUrgency + "(sc01.sc01_urgn = '" + CommonUtility.CheckSingleQuotation(_urgency) + "')";
                DataView dvUrgn = dbCompany.GetDataView("select * from cd19 where cd19_code = '" + CommonUtility.CheckSingleQuotation(_urgency) + "'", "cd19");
                SetDiscreteParameterValue("Urgency", dvUrgn[0]["CD19_DESC"].ToString());
            }
            else
            {
                SetDiscreteParameterValue("Urgency", "All Urgencies");
            }

            // Each ordering ends with sc02_date desc, so the note rows of a call come out newest
            // first.
            if (_orderBy.Equals("Number"))
            {
                strOrderBy = strOrderBy + ("order by sc01.sc01_call, sc02.sc02_date desc");
                SetDiscreteParameterValue("OrderBy", "Issue " + _orderBy);
            }
            else if (_orderBy.Equals("Urgency"))
            {
                strOrderBy = strOrderBy + ("order by sc01.sc01_urgn, sc02.sc02_date desc");
                SetDiscreteParameterValue("OrderBy", _orderBy);
            }
            else if (_orderBy.Equals("Type"))
            {
                strOrderBy = strOrderBy + ("order by sc01.sc01_type, sc02.sc02_date desc");
                SetDiscreteParameterValue("OrderBy", _orderBy == null ? "" : _orderBy);
            }
            else
            {
                strOrderBy = strOrderBy + ("order by sc01.sc01_pdte, sc02.sc02_date desc");
                SetDiscreteParameterValue("OrderBy", "Promise " + _orderBy);
            }

            // Keywords go into two fragments. strKeyword searches the call's problem and comment
            // text, and strKeyword_SC01 searches its notes; the two are joined by OR further down.
            if (!_keywords.Equals(""))
            {
                ArrayList arrayKeywords = parseSpecificList(_keywords);
                string keywordList = "";
                for (int i = 0; i < arrayKeywords.Count; i++)
                {
                    // charindex(...) >= 1 means the keyword occurs anywhere in the column.
                    strKeyword = strKeyword + ("charindex('" + CommonUtility.CheckSingleQuotation(arrayKeywords[i].ToString()) + "', sc01.sc01_prob) >= 1 or ");
                    strKeyword = strKeyword + ("charindex('" + CommonUtility.CheckSingleQuotation(arrayKeywords[i].ToString()) + "', sc01.sc01_cmnt) >= 1 or ");
                    strKeyword_SC01 = strKeyword_SC01 + ("charindex('" + CommonUtility.CheckSingleQuotation(arrayKeywords[i].ToString()) + "', sc02.sc02_text) >= 1 or ");
                    keywordList = keywordList + arrayKeywords[i].ToString() + ", ";
                }
                if (arrayKeywords.Count > 0)
                {
                    // Removes the trailing " or " (4 characters) and wraps the chain in
                    // parentheses.
                    strKeyword = "(" + strKeyword.Substring(0, strKeyword.Length - 4) + ")";
                    strKeyword_SC01 = "(" + strKeyword_SC01.Substring(0, strKeyword_SC01.Length - 4) + ")";
                    keywordList = keywordList.Substring(0, keywordList.Length - 2);
                }
                SetDiscreteParameterValue("Keywords", keywordList);
            }
            else
            {
                SetDiscreteParameterValue("Keywords", "");
            }

            // Starts with " (". Each fragment except keywords is appended with a trailing " and ";
            // the keyword fragment is appended last without one.
            string strWhere = " (";
            if (strCustomers.Length != 0)
            {
                strWhere = strWhere + (strCustomers + " and ");
            }
            if (strUserType.Length != 0)
            {
                strWhere = strWhere + (strUserType + " and ");
            }
            if (strCallDate.Length != 0)
            {
                strWhere = strWhere + (strCallDate + " and ");
            }
            if (strPromiseDate.Length != 0)
            {
                strWhere = strWhere + (strPromiseDate + " and ");
            }
            if (strCallType.Length != 0)
            {
                strWhere = strWhere + (strCallType + " and ");
            }
            if (strUrgency.Length != 0)
            {
                strWhere = strWhere + (strUrgency + " and ");
            }
            if (query.Length != 0)
            {
                strWhere = strWhere + (query + " and ");
            }
            if (strKeyword.Length != 0)
            {
                strWhere = strWhere + (strKeyword);
            }

            // A trailing " and " means no keyword fragment was added: cut it (5 characters) and
            // close the group.
            if (strWhere.EndsWith(" and "))
            {
                strWhere = strWhere.Substring(0, strWhere.Length - 5) + ") ";
                if (strKeyword_SC01 != "")
                    strWhere = strWhere + "and sc01_call in (select sc02_call from sc02 where " + strKeyword_SC01 + ") ";
            }
            else if (strKeyword_SC01.Length > 0)
            {
                strWhere = strWhere.Substring(0, strWhere.Length - 1) + " or sc01_call in (select sc02_call from sc02 where " + strKeyword_SC01 + "))) ";
            }
            else
                strWhere = "";


            // Date bounds are declared as SQL variables at the start of the batch so the WHERE
            // fragments can use them.
            string strDateVar = "";
            if (strCallDate.Length != 0)
            {
                strDateVar = strDateVar + "DECLARE @dateCallFrom SMALLDATETIME SET @dateCallFrom = '" + _callFromDate.ToShortDateString() + "' ";
                // SMALLDATETIME has minute precision, so setting the upper bound to 11:59 PM of
                // the to-date takes in calls from that whole day.
                strDateVar = strDateVar + "DECLARE @dateCallTo SMALLDATETIME SET @dateCallTo = '" + _callToDate.ToShortDateString() + " 11:59 PM' ";
            }
            if (strPromiseDate.Length != 0)
            {
                strDateVar = strDateVar + "DECLARE @datePromiseFrom SMALLDATETIME SET @datePromiseFrom = '" + _promiseFromDate.ToShortDateString() + "' ";
                strDateVar = strDateVar + "DECLARE @datePromiseTo SMALLDATETIME SET @datePromiseTo = '" + _promiseToDate.ToShortDateString() + " 11:59 PM' ";
            }

            // Each sc01 row repeats once per joined sc02 note. Because the join is a left join, a
            // call with no notes still yields one row with null note columns.
            strDateVar = strDateVar + @"select sc01_call,sc01_cust,sc01_site,sc01_serv,sc01_misc,sc01_name,sc01_drec,sc01_dmod,sc01_dclo,sc01_urec,sc01_umod,
                                sc01_uclo,sc01_prob,sc01_type,sc01_urgn,sc01_cmnt,sc01_mesg,sc01_rout,sc01_sdte,sc01_pdte,sc01_phon,sc01_scheduledcall,
                                sc01_uagn,sc01_rdte,sc01_origcall, cm03.cm03_name, cm04.cm04_name, cm04.cm04_add2, cm04.cm04_anum, cm04.cm04_unit,
								cm04.cm04_spfx, cm04.cm04_road, cm04.cm04_nesw, cm04.cm04_city, cm04.cm04_stat, cm05.cm05_size, cm05.cm05_type, cd18.cd18_desc,
								cd19.cd19_desc, cm05_uom, cd05_desc, 
                                case when sc01_driv is null then user1.user1_fname else driver1.user1_fname end as user1_fname, 
                                case when sc01_driv is null then user1.user1_lname else driver1.user1_lname end as user1_lname, 
                                user2_fname, user2_lname, user3_fname,
								user3_lname, sc02_date, sc02_user, sc02_text, sc02_sysnote , user4_fname, user4_lname,
								SC_RTEDTE, SC_ROUTE, SC_SEQU, OC_RTEDTE, OC_ROUTE, OC_SEQU
								from sc01
								left outer join cm03 on sc01.sc01_cust = cm03.cm03_cust ";

            // Without system notes, only sc02 rows with sc02_sysnote = 0 are joined.
            if (_printSysNotes)
            {
                strDateVar = strDateVar + "left outer join sc02 on sc02_call = sc01_call ";
            }
            else
            {
                strDateVar = strDateVar + "left outer join (select * from sc02 where sc02_sysnote = 0)sc02 on sc02.sc02_call = sc01_call ";
            }

            // The route subqueries join SC01 on its own, so they need this CM03 join for the
            // cm03_custtype condition in strWhere.
            string from = _customers.Equals("Customer Type") ? " inner join CM03 on CM03_CUST = SC01_CUST " : "";

            // strWhere is repeated in each route subquery so they scan only calls the report
            // keeps. user1 comes from the driver row when sc01_driv is set. SC gives routing for
            // sc01_scheduledcall when sc01_origcall is set. OC gives routing for sc01_origcall,
            // falling back to sc01_scheduledcall.
            strDateVar = strDateVar + @" left outer join cm04 on sc01.sc01_cust = cm04.cm04_cust and sc01.sc01_site = cm04.cm04_site 
				        left outer join cm05 on sc01.sc01_cust = cm05.cm05_cust and sc01.sc01_site = cm05.cm05_site and 
				        sc01.sc01_serv = cm05.cm05_serv 
				        left outer join cd05 on cd05_code = cm05_type
				        left outer join (select user_code, user_fname as user1_fname, user_lname as user1_lname from MELTEREN_DATA.DBO.[user])user1 on user1.user_code = sc01_urec
                        left outer join (select cast(rm04_numb as varchar(20)) as user_code, rm04_fnam as user1_fname, rm04_lnam as user1_lname from rm04)driver1 on driver1.user_code=sc01_driv
				        left outer join (select user_code, user_fname as user2_fname, user_lname as user2_lname from MELTEREN_DATA.DBO.[user])user2 on user2.user_code = sc01_umod
				        left outer join (select user_code, user_fname as user3_fname, user_lname as user3_lname from MELTEREN_DATA.DBO.[user])user3 on user3.user_code = sc01_uclo
                        left outer join (select user_code, user_fname as user4_fname, user_lname as user4_lname from MELTEREN_DATA.DBO.[user])user4 on user4.user_code = sc01_uagn
						left outer join ( select logid as SC_LOGID, cast(route as varchar(4)) + ' - ' + rm01_desc as SC_ROUTE, rtedate as SC_RTEDTE, sequ as SC_SEQU 
										  from (select rm03_logid as logid, rm03_rout as route, rm03_date as rtedate, rm03_sequ as sequ from rm03 
												inner join SC01 on rm03_logid = sc01_scheduledcall and sc01_origcall is not null" + from + (strWhere.Length > 0 ? " and " + strWhere : "") + @"
												union all
												select rm03u_logid as logid, null as route, rm03u_date as rtedate, null as sequ from rm03u 
												inner join SC01 on rm03u_logid = sc01_scheduledcall and sc01_origcall is not null" + from + (strWhere.Length > 0 ? " and " + strWhere : "") + @"
												union all
												select sm01_logid as logid, sm01_rout as route, sm01_date as rtedate, sm01_sequ as sequ from sm01
												inner join SC01 on sm01_logid = sc01_scheduledcall and sc01_origcall is not null" + from + (strWhere.Length > 0 ? " and " + strWhere : "") + @"
										  ) L
										  left outer join rm01 on rm01_numb=route
						)SC on case when SC01_ORIGCALL is not null then SC01_SCHEDULEDCALL else null end = SC.SC_LOGID
						left outer join ( select logid as OC_LOGID, cast(route as varchar(4)) + ' - ' + rm01_desc as OC_ROUTE, rtedate as OC_RTEDTE, sequ as OC_SEQU 
										  from (select rm03_logid as logid, rm03_rout as route, rm03_date as rtedate, rm03_sequ as sequ from rm03 
												inner join SC01 on (rm03_logid = sc01_origcall or (sc01_origcall is null and rm03_logid = sc01_scheduledcall))" + from + (strWhere.Length > 0 ? " and " + strWhere : "") + @"
												union all
												select rm03u_logid as logid, null as route, rm03u_date as rtedate, null as sequ from rm03u 
												inner join SC01 on (rm03u_logid = sc01_origcall or (sc01_origcall is null and rm03u_logid = sc01_scheduledcall))" + from + (strWhere.Length > 0 ? " and " + strWhere : "") + @"
												union all
												select sm01_logid as logid, sm01_rout as route, sm01_date as rtedate, sm01_sequ as sequ from sm01
												inner join SC01 on (sm01_logid = sc01_origcall or (sc01_origcall is null and sm01_logid = sc01_scheduledcall))" + from + (strWhere.Length > 0 ? " and " + strWhere : "") + @"
										  ) L
										  left outer join rm01 on rm01_numb=route
						)OC on case when SC01_ORIGCALL is not null then SC01_ORIGCALL else SC01_SCHEDULEDCALL end = OC.OC_LOGID
				        left outer join cd18 on sc01.sc01_type = cd18.cd18_code 
				        left outer join cd19 on sc01.sc01_urgn = cd19.cd19_code";

            // The WHERE uses the same strWhere as the subqueries, and is left out when strWhere is
            // empty.
            if (strWhere.Length > 0)
            {
                strDateVar = strDateVar + " where " + strWhere;
            }

            strDateVar = strDateVar + " " + strOrderBy;

            return strDateVar;
        }

        /// <summary>
        /// Selects every sc01 column for the one call _nCallid, with the same customer, site,
        /// service, user and note joins as the listing. It has no route columns and orders notes
        /// newest first.
        /// </summary>
        private string _buildQueryForServiceCallTicket()
        {
            //This is for the service call ticket
            string query = @" select sc01.*, cm03.cm03_name, cm04.cm04_name, cm04.cm04_add2, cm04.cm04_anum, cm04.cm04_unit,
							         cm04.cm04_spfx, cm04.cm04_road, cm04.cm04_nesw, cm04.cm04_city, cm04.cm04_stat, cm05.cm05_size, cm05.cm05_type, cd18.cd18_desc,
							         cd19.cd19_desc, cm05_uom, cd05_desc, 
                                case when sc01_driv is null then user1.user1_fname else driver1.user1_fname end as user1_fname, 
                                case when sc01_driv is null then user1.user1_lname else driver1.user1_lname end as user1_lname,
                                user2_fname, user2_lname, user3_fname,
							         user3_lname, sc02_date, sc02_user, sc02_text, sc02_sysnote, user4_fname, user4_lname
							     from sc01
							     left outer join cm03 on sc01.sc01_cust = cm03.cm03_cust " +
                (_printSysNotes ? " left outer join sc02 on sc02_call = sc01_call " : " left outer join (select * from sc02 where sc02_sysnote = 0)sc02 on sc02.sc02_call = sc01_call ")
                + @"left outer join cm04 on sc01.sc01_cust = cm04.cm04_cust and sc01.sc01_site = cm04.cm04_site 
							     left outer join cm05 on sc01.sc01_cust = cm05.cm05_cust and sc01.sc01_site = cm05.cm05_site and 
							     sc01.sc01_serv = cm05.cm05_serv 
							     left outer join cd05 on cd05_code = cm05_type
							     left outer join (select user_code,user_fname as user1_fname, user_lname as user1_lname from MELTEREN_DATA.DBO.[user])user1 on user1.user_code = sc01_urec
                                 left outer join (select cast(rm04_numb as varchar(20)) as user_code, rm04_fnam as user1_fname, rm04_lnam as user1_lname from rm04)driver1 on driver1.user_code=sc01_driv
							     left outer join (select user_code, user_fname as user2_fname, user_lname as user2_lname from MELTEREN_DATA.DBO.[user])user2 on user2.user_code = sc01_umod
							     left outer join (select user_code, user_fname as user3_fname, user_lname as user3_lname from MELTEREN_DATA.DBO.[user])user3 on user3.user_code = sc01_uclo
                                 left outer join (select user_code, user_fname as user4_fname, user_lname as user4_lname from MELTEREN_DATA.DBO.[user])user4 on user4.user_code = sc01_uagn
							     left outer join cd18 on sc01.sc01_type = cd18.cd18_code 
							     left outer join cd19 on sc01.sc01_urgn = cd19.cd19_code  where  sc01_call=" + _nCallid + @"
							  order by sc02.sc02_date desc";

            return query;
        }

        /// <summary>
        /// Splits comma-separated text into distinct pieces in first-seen order. Trimming is only
        /// at the ends of the whole string, so "red, blue,red" gives "red" and " blue" (leading
        /// space kept). Comparison is exact and case-sensitive, and empty pieces are skipped.
        /// </summary>
        private ArrayList parseSpecificList(string _specList)
        {
            ArrayList arraySpecList = new ArrayList();
            string remainingSpecList = _specList.TrimStart(new char[] { ',', ' ' });
            int positionOfComma = 0;
            int count = 0;
            remainingSpecList = remainingSpecList.TrimEnd(new char[] { ',', ' ' });
            // Each pass takes the text before the next comma and adds it unless it is empty or
            // already present, then drops it and the comma.
            while (remainingSpecList.IndexOf(",", 0) != -1)
            {
                positionOfComma = remainingSpecList.IndexOf(",", 0);

                if (!remainingSpecList.Substring(0, positionOfComma).Equals(""))
                {
                    Boolean foundInArray = false;
                    for (int i = 0; i < arraySpecList.Count; i++)
                    {
                        if (remainingSpecList.Substring(0, positionOfComma).Equals(arraySpecList[i].ToString()))
                        {
                            foundInArray = true;
                        }
                    }
                    if (!foundInArray)
                    {
                        arraySpecList.Add(remainingSpecList.Substring(0, positionOfComma));
                    }
                }
                remainingSpecList = remainingSpecList.Substring(positionOfComma + 1);
                count++;
            }
            // The text after the last comma, or the whole string if there was no comma, goes
            // through the same empty and duplicate checks.
            Boolean foundMore = false;
            for (int j = 0; j < arraySpecList.Count; j++)
            {
                if (remainingSpecList.Equals(arraySpecList[j].ToString()))
                {
                    foundMore = true;
                }
            }
            if (!foundMore && !remainingSpecList.Equals(""))
            {
                arraySpecList.Add(remainingSpecList);
            }
            count++;

            return arraySpecList;
        }

    }
}
