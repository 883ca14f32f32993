/*
 * Builds the SQL for a customer mailing-label report from filter choices captured at construction,
 * runs it against the company database and hands the rows to the Crystal report object created in
 * the constructor. CustomizeReport assembles the query in a fixed order: a date variable, the
 * column list, optional joins to route rows, CM05 rows and a log table, then WHERE conditions. The
 * isWhereClause flag records whether WHERE has been written, which decides whether each later
 * condition starts with WHERE or AND. BuildRouteList turns the route string into a quoted IN list
 * for the route join. A constructor must run first, since CustomizeReport reads only the fields
 * the constructors set.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using TxReport.ReportBase;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;
using System.Data;
using MelveZo.MessageDialogs;
using System.Xml.Serialization;
using MelveZo;
using System.CodeDom;

namespace TxReport.ReportCustomerMailLabel
{
	/// <summary>
	/// Both constructors only store the caller's choices; CustomizeReport is the one place they are
	/// turned into SQL.
	/// </summary>
	public class Report_CustomerMailLabel : TxReport.ReportBase.TxReport
	{
        private bool _radAllCustomers; //parameter includes ALL Customers in label list
        private bool _rad_SelectCustomers;
        private bool _chkIncludeClosed;
        private bool _chkIncludeSuspended;
        private bool _chkIncludeActive;
        /// <summary>
        /// An empty string turns the customer-type filter off; CustomizeReport derives byType from
        /// it.
        /// </summary>
        private string customerType; //the customer type specified 
        private bool byType;	//to see if we get by Type!
        /// <summary>
        /// Read only when _rad_SelectCustomers is true; each element becomes one quoted value
        /// through ToString.
        /// </summary>
        private ArrayList specCustomers;//holds the list of specific customers, if any
        /// <summary>
        /// Empty means no CM05_TYPE condition; byServType is derived from it.
        /// </summary>
        private string serviceType;
        private bool byServType;	//to see if we get by Type!
        /// <summary>
        /// Together with a route join, switches the query to a grouped form ordered by route number
        /// and sequence.
        /// </summary>
        private bool bySequence;
        private bool radNewCustChecked;
        /// <summary>
        /// Route list text as BuildRouteList accepts it; an empty value or one containing "()"
        /// means no route join.
        /// </summary>
        private string _routes = "";
        /// <summary>
        /// Parsed as a day count only when new customers are chosen and specific customers are not.
        /// </summary>
        private string numDays = "";
        /// <summary>
        /// Makes the route join an outer join and forces both the CM05 join and the CM05_WEEK
        /// condition.
        /// </summary>
        private bool radOnCallChecked;

        /// <summary>
        /// Each option is copied into its field, then the report object, an empty dataset and the
        /// .rpt file name are set up for the base class.
        /// </summary>
        public Report_CustomerMailLabel( string routeNumberArray, bool _radAllCustChecked, bool _chkIncClosed, bool _chkIncSuspended, bool _radSelCust, bool _chkIncActive, System.Collections.ArrayList specificCustomers, string _customerType, string _serviceType, bool _sortBySequence, bool _radNewCustChecked, string _numDays,bool _radOnCallChecked)
		{
			_radAllCustomers = _radAllCustChecked;
			_rad_SelectCustomers = _radSelCust;
			_chkIncludeClosed = _chkIncClosed;
			_chkIncludeSuspended = _chkIncSuspended;
			_chkIncludeActive= _chkIncActive;
			this.specCustomers = specificCustomers;
			this.customerType =_customerType;
            this._routes = routeNumberArray;
            this.serviceType = _serviceType;
            this.bySequence = _sortBySequence;
            this.radNewCustChecked = _radNewCustChecked;
            this.numDays = _numDays;
            this.radOnCallChecked = _radOnCallChecked;
			//create instance of crystal report that goes with this class
			this.CrystalReport = new CrystalReport_CustomerMailLabel();
			//create instance of dataset that stored report data
			this.ReportDataSet = new Dataset_CustomerMailLabel();
			//remember the name of the report file that goes with this class
			this.ReportFileName = "CrystalReport_CustomerMailLabel.rpt";	// the exact file name of the Crystal Report

			this.bDefaultReport = CustReport.bDefault_ReportCustomerMailLabel;
		}

        /// <summary>
        /// This constructor sets no route list, sequencing or on-call option, so _routes stays ""
        /// and bySequence and radOnCallChecked stay false; CustomizeReport then never adds the
        /// route join, the grouping or the on-call condition.
        /// </summary>
        public Report_CustomerMailLabel(bool _radAllCustChecked, bool _chkIncClosed, bool _chkIncSuspended, bool _radSelCust, bool _chkIncActive, System.Collections.ArrayList specificCustomers, string _customerType, string _serviceType, bool _radNewCustChecked, string _numDays )
        {
            _radAllCustomers = _radAllCustChecked;
            _rad_SelectCustomers = _radSelCust;
            _chkIncludeClosed = _chkIncClosed;
            _chkIncludeSuspended = _chkIncSuspended;
            _chkIncludeActive = _chkIncActive;
            this.specCustomers = specificCustomers;
            this.customerType = _customerType;
            this.serviceType = _serviceType;
            //create instance of crystal report that goes with this class
            this.CrystalReport = new CrystalReport_CustomerMailLabel();
            //create instance of dataset that stored report data
            this.ReportDataSet = new Dataset_CustomerMailLabel();
            //remember the name of the report file that goes with this class
            this.ReportFileName = "CrystalReport_CustomerMailLabel.rpt";   // the exact file name of the Crystal Report
            this.bDefaultReport = CustReport.bDefault_ReportCustomerMailLabel;
            this.radNewCustChecked = _radNewCustChecked;
            this.numDays = _numDays;
        }
     

        /// <summary>
        /// Returns true after loading ReportDataSet, or false after telling the user that no rows
        /// matched.
        /// </summary>
        public override bool CustomizeReport()
        {
            // A non-empty customerType or serviceType switches on the matching filter.
            byType = false;
            if (this.customerType != "")
            {
                byType = true;
            }
            byServType = false;
            if (this.serviceType != "")
            {
                byServType = true;
            }


            string strSql = "";
            bool isWhereClause = false;
            bool bIfNewCustomerInnerJoin = false;
            string strgetHaulItCompID = @"select SY03_HWR from SY03
                                        where SY03.SY03_DB = '" + User.strDataBase_COMP + "'";
            string strgethwr = "";

            // Reads the flag only if a row exists. Otherwise strgethwr stays "" and the CM05 join,
            // including the service-type filter, is skipped unless the on-call option is checked.
            if (dbDATA.GetRecordCount("SY03 where SY03.SY03_DB = '"+User.strDataBase_COMP+"'") > 0)
            {
                strgethwr =  dbDATA.GetDataView(strgetHaulItCompID, "SY03_HWR").Table.Rows[0][0].ToString();
            }
            // The route join is used only for the software type tested here, and only when a route
            // list was given that does not contain an empty "()".
            if (User.iHaulIt == (int)User.SoftwareType.Haul_iT)
            {
                if (this._routes.Length > 0 && this._routes.Contains("()") == false)
                {
                    bIfNewCustomerInnerJoin = true;
                }
            }

            // The date is formatted as yyyyMMdd with the invariant culture so the digits do not
            // depend on the machine's culture; the closing quote of this literal is the first
            // character of the select text appended next.
            strSql += "declare @dtToday smalldatetime set @dtToday ='" + System.DateTime.Today.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
            // With routes joined and sequencing on, a customer on several listed routes is
            // collapsed by grouping, keeping its lowest route number and sequence; otherwise
            // DISTINCT removes the duplicate rows the joins can create.
            if (bIfNewCustomerInnerJoin && bySequence)
                strSql += "'  select CM03_CUST, CM03_NAME, CM03_ADD1, CM03_ADD2, CM03_ADD3, CM03_CITY, CM03_STAT,isnull(CM03_PZIP ,'') as CM03_PZIP,\r\n                    min(RM02_NUMB) as RM02_NUMB, min(RM02_SEQU) as RM02_SEQU ";
            else
                strSql += "'  select DISTINCT CM03_CUST, CM03_NAME, CM03_ADD1, CM03_ADD2, CM03_ADD3, CM03_CITY, CM03_STAT,isnull(CM03_PZIP ,'') as CM03_PZIP ";

            strSql += " from cm03 ";
          
            if (bIfNewCustomerInnerJoin)
            {
                // Example: "(1, '2')" becomes "('1','2')".
                string routeList = BuildRouteList(_routes);
                if (radOnCallChecked) //should we use a left outer join instead of an inner join?
                {
                    // Keeps customers that have no row on a listed route; the on-call condition
                    // later admits them only when their CM05_WEEK is 0.
                    strSql += " LEFT OUTER JOIN RM02 ON RM02_CUST = CM03_CUST AND RM02_NUMB IN " + routeList;
                }
                else
                {
                    strSql += " INNER JOIN RM02 ON RM02_CUST = CM03_CUST AND RM02_NUMB IN " + routeList;
                }
            }
            // The service-type filter is applied inside this subquery. It therefore takes effect
            // only when the company's SY03_HWR flag starts with "1" or the on-call option is checked.
            if(strgethwr.StartsWith("1") || radOnCallChecked)
            {
                // DISTINCT on customer and week leaves one row per pair, so several CM05 rows with
                // the same week do not repeat a customer.
                strSql += " INNER JOIN (SELECT DISTINCT CM05_CUST, CM05_WEEK FROM CM05 ";
                if (byServType)
                {
                    strSql += " WHERE CM05_TYPE = '" + CommonUtility.CheckSingleQuotation(this.serviceType) + "')CM05 ON CM05_CUST = CM03_CUST ";
                }
                else
                {
                    strSql += " )CM05 ON CM05_CUST = CM03_CUST ";
                }
            }
          
            if (radNewCustChecked)
            {
                // Joins each customer to its latest LOG_DATE among LOG_TYPE 16 rows in the log
                // table named after the logged-in company code; customers without such a row drop
                // out.
                strSql += " inner join  \r\n" +
                    "                    (\r\n" +
                    "                        select MAX(FirstTimeCreated2) as FirstTimeCreated, LOG_CUST from\r\n" +
                    "\t\t                (\r\n" +
                    "                            select LOG_DATE as FirstTimeCreated2, LOG_CUST from cm03 inner join MELTEREN_LOGGING.dbo." + User.strLoggedInCompanyCode + "_LOG \r\n" +
                    "\t                        on LOG_CUST =CM03_CUST\r\n" +
                    "\t                        WHERE LOG_TYPE = 16 \r\n" +
                    "                        ) lg2\r\n" +
                    "\t\t                GROUP BY lg2.LOG_CUST\r\n" +
                    "                    ) lg                     \r\n" +
                    "                    ON lg.LOG_CUST = cm03.CM03_CUST\r\n" +
                    "                    ";
            }
         
            // Every condition from here on checks isWhereClause to pick WHERE or AND, so that flag
            // must be kept current whenever a condition is added.
            if (byType)
            {
                strSql = strSql + " WHERE CM03_CUSTTYPE = '" + CommonUtility.CheckSingleQuotation(this.customerType) + "' ";
                isWhereClause = true;
            }
            
            // Specific customers take priority: when they are chosen, the new-customer day limit
            // is not applied, although the log join above still restricts rows.
            if (this._rad_SelectCustomers)
            {//select Customers in the Array!
                if (!isWhereClause)
                {
                    strSql = strSql + " where ";
                }
                else
                {
                    strSql = strSql + " and ";
                }
                strSql = strSql + " CM03_CUST IN (";
                // Example: customers A and B give "CM03_CUST IN ('A' ,'B' ) ".
                for (int i = 0; i < specCustomers.Count; i++)
                {
                    strSql = strSql + "'" + CommonUtility.CheckSingleQuotation(specCustomers[i].ToString()) + "' ";
                    //if it is not the last, add comma
                    if (i + 1 < specCustomers.Count)
                    {
                        strSql = strSql + ",";
                    }
                }
                
                strSql = strSql + ") ";
                isWhereClause = true;
            }
            else if(radNewCustChecked)
            {
                if (!isWhereClause)
                {
                    strSql = strSql + " where ";
                }
                else
                {
                    strSql = strSql + " and ";
                }
                // Convert.ToInt32 throws FormatException for a blank or non-numeric day count.
                // With 30, a customer passes when its latest log date is at most 30 days before
                // today.
                int days = Convert.ToInt32(this.numDays.Trim());
                strSql = strSql + " DATEDIFF(day, FirstTimeCreated, @dtToday) <= " + days.ToString() + " ";
                isWhereClause = true;
            }

            // The status block is skipped only when active, closed and suspended customers are all
            // included.
            if ( this._chkIncludeActive == false || !(this._chkIncludeClosed & this._chkIncludeSuspended))
            {
                bool includeOR = false;
                // Exactly one of closed and active is included here, so exactly one of the next
                // two branches writes its date condition. That condition opens an outer
                // parenthesis, and the ")" at the end of the block closes it.
                if (this._chkIncludeClosed ^ this._chkIncludeActive )
                { 

                    if (this._chkIncludeClosed == false)
                    {
                        if (!isWhereClause)
                        {
                            strSql = strSql + "WHERE ((CM03_CDTE IS NULL OR CM03_CDTE > @dtToday ) ";
                            includeOR = true;
                            isWhereClause = true;
                        }
                        else
                        {
                            strSql = strSql + "AND ((CM03_CDTE IS NULL OR CM03_CDTE > @dtToday ) ";
                            includeOR = true;
                            isWhereClause = true;
                        }
                    }
                    if (this._chkIncludeActive == false)
                    {
                        if (!isWhereClause)
                        {
                            strSql = strSql + " WHERE ((CM03_CDTE <= @dtToday ) ";
                            includeOR = true;
                            isWhereClause = true;
                        }
                        else
                        {
                            strSql = strSql + " AND ((CM03_CDTE <= @dtToday ) ";
                            includeOR = true;
                        }
                    }
                }
                // Example: with active and suspended included and closed not, the text is "AND
                // ((CM03_CDTE IS NULL OR CM03_CDTE > @dtToday ) OR (CM03_SUSDATE <= @dtToday ) )",
                // which gives open customers plus suspended ones.
                if (!_chkIncludeSuspended)
                {
                    if (!isWhereClause)
                    {
                        strSql = strSql + " WHERE (CM03_SUSDATE IS NULL OR CM03_SUSDATE >@dtToday ) ";
                        isWhereClause = true;
                    }
                    else
                    {
                        strSql = strSql + " AND (CM03_SUSDATE IS NULL OR CM03_SUSDATE > @dtToday ) ";
                    }
                }
                else
                {
                    // When no closed or active condition was written, the suspended condition is
                    // joined with AND instead, so only suspended customers remain.
                    if (isWhereClause)
                    {
                        if (includeOR)
                        {
                            strSql = strSql + " OR ";
                        }
                        else
                        {
                            strSql = strSql + " AND ";
                        }
                        strSql = strSql + " (CM03_SUSDATE <= @dtToday ) ";
                    }
                    else
                    {
                        strSql = strSql + " WHERE (CM03_SUSDATE <= @dtToday ) ";
                        isWhereClause = true;
                    }
                }
                if (includeOR)
                {
                    strSql = strSql + ") ";
                }
            }
            // CM05_WEEK is only in scope when the CM05 join was added, which is always the case
            // when the on-call option is checked.
            if (radOnCallChecked)
            {
                if (!isWhereClause)
                {
                    if (bIfNewCustomerInnerJoin)
                    {
                        // With the route join, a customer passes by being on a listed route or by
                        // having a CM05_WEEK of 0.
                        strSql += " WHERE (RM02_NUMB IS NOT NULL OR CM05_WEEK = 0)";
                    }
                    else
                    {
                        strSql += " WHERE (CM05_WEEK = 0)";
                    }
                }
                else
                {
                    if (bIfNewCustomerInnerJoin)
                    {
                        strSql += " AND (RM02_NUMB IS NOT NULL OR CM05_WEEK = 0)";
                    }
                    else
                    {
                        strSql += " AND (CM05_WEEK = 0)";
                    }
                }
            }
            // Grouping on every plain CM03 column in the select list lets the MIN aggregates work,
            // and the order puts labels by lowest route number, then sequence.
            if (bIfNewCustomerInnerJoin && bySequence)
            {
                strSql += " group by CM03_CUST, CM03_NAME, CM03_ADD1, CM03_ADD2, CM03_ADD3, CM03_CITY, CM03_STAT, CM03_PZIP \r\n            order by RM02_NUMB, RM02_SEQU";
            }

            // The query runs once here to count rows and, when any are found, a second time to
            // fill ReportDataSet.
            DataView dv = dbCompany.GetDataSet(strSql, "cm03").Tables["cm03"].DefaultView;

            if (dv.Count > 0)
            {
                this.ReportDataSet =  dbCompany.GetDataSet(strSql, "cm03");
                return true;
            }
            else
            {
				TxMessageDialog.Show("No records match the criteria!", "Customer Mailing Labels"); 
                return false;
                
            }
           
        }//end Cutomize Report here!

        /// <summary>
        /// Turns a route string such as "(1, '2',,3)" into "('1','2','3')". The outer parentheses
        /// are stripped, each comma-separated item is trimmed of spaces and single quotes, empty
        /// items are skipped and the rest are quoted again. An input with no non-empty items gives
        /// "()".
        /// </summary>
        private static string BuildRouteList(string routes)
        {
            string inner = routes.Trim();
            if (inner.StartsWith("(") && inner.EndsWith(")"))
            {
                inner = inner.Substring(1, inner.Length - 2);
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder("(");
            bool first = true;
            foreach (string part in inner.Split(','))
            {
                // Trimming spaces both outside and inside the quotes makes " '2' " and "2" the
                // same item.
                string item = part.Trim().Trim('\'').Trim();
                if (item.Length == 0)
                {
                    continue;
                }
                if (!first)
                {
                    sb.Append(",");
                }
                sb.Append("'").Append(CommonUtility.CheckSingleQuotation(item)).Append("'");
                first = false;
            }
            sb.Append(")");
            return sb.ToString();
        }

    }
}
