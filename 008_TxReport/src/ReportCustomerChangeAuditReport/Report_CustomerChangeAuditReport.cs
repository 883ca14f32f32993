/*
 * Builds and fills the customer change audit report. A constructor stores the customer range, date
 * range, user and field selections and change reason, and attaches the Crystal report, its dataset
 * and its file name. CustomizeReport, an override from the base report class, sets the header
 * parameters from those fields. It then builds one SQL query over the company's log table that
 * unions customer-level changes with site-level changes, filters them, and fills the COMP_LOG
 * table of the report dataset. The query text and the parameter list grow side by side, so each @
 * name put into the text gets its matching SqlParameter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using TxReport.ReportBase;
using CrystalDecisions.Shared;
using MelveZo;

namespace TxReport.ReportCustomerChangeAuditReport
{
    public class Report_CustomerChangeAuditReport : TxReport.ReportBase.TxReport
    {
        private DateTime _startDate;
        private DateTime _endDate;
        /// <summary>
        /// _users holds strings matched against LOG_USER, and _fields holds boxed ints matched
        /// against LOG_FNUM; each is read only when its matching _all flag is false.
        /// </summary>
        private ArrayList _users;
        private ArrayList _fields;
        private int _customerFrom;
        private int _customerTo;
        private bool _allUsers;
        private bool _allFields;
        private string _changeReason = "All";

        /// <summary>
        /// With this constructor the range and filter fields keep their defaults, so _users and
        /// _fields stay null, all users and all fields are taken, and _changeReason is "All".
        /// </summary>
        public Report_CustomerChangeAuditReport()
        {
            _allUsers = true;
            _allFields = true;

            TopMargin = 500; // sets reportobjects to a default position

            CrystalReport = new CrystalReport_CustomerChangeAuditReport();
            ReportDataSet = new Dataset_CustomerChangeAuditReport();
            ReportFileName = "CrystalReport_CustomerChangeAuditReport.rpt";
            bDefaultReport = CustReport.bDefault_ReportCustomerChangeAuditReport;
        }

        /// <summary>
        /// Stores the selection as given, without copying the lists and without checking that
        /// customerFrom is not above customerTo or startDate is not after endDate; the Crystal
        /// setup is the same as in the parameterless constructor.
        /// </summary>
        public Report_CustomerChangeAuditReport( 
            int customerFrom, 
            int customerTo, 
            DateTime startDate, 
            DateTime endDate, 
            bool allUsers, 
            bool allFields,
            ArrayList selectedUsers, 
            ArrayList selectedFields,
            string changeReason )
        {
            this._customerFrom = customerFrom;
            this._customerTo = customerTo;
            this._startDate = startDate;
            this._endDate = endDate;
            this._allUsers = allUsers;
            this._allFields = allFields;
            this._users = selectedUsers;
            this._fields = selectedFields;
            this._changeReason = changeReason;

            TopMargin = 500; // sets reportobjects to a default position

            CrystalReport = new CrystalReport_CustomerChangeAuditReport();
            ReportDataSet = new Dataset_CustomerChangeAuditReport();
            ReportFileName = "CrystalReport_CustomerChangeAuditReport.rpt";
            bDefaultReport = CustReport.bDefault_ReportCustomerChangeAuditReport;
        }


        public override bool CustomizeReport()
        {
            // The company supplies the Company header parameter and also the Code that names the
            // log table, so a code of ABC reads from ABC_LOG.
            TxObjects.TxCompany company = new TxObjects.TxCompany(true);

            //// Date range of query
            SetDiscreteParameterValue(
                "DateRange",
                "Date Range:  " +
                   _startDate.ToString("MMMM dd, yyyy") +
                   " To " +
                   _endDate.ToString("MMMM dd, yyyy"));

            // The customer numbers are joined as plain ints, so 100 and 250 give "Customer Range:
            // 100 To 250".
            SetDiscreteParameterValue(
                "CustomerRange",
                "Customer Range:  " +
                _customerFrom +
                " To " +
                _customerTo);


            // user and time of print
            SetDiscreteParameterValue(
                "User",
                User.strUserId + " " + DateTime.Today.ToString( "MM/dd/yyyy" ) + " " + DateTime.Now.ToShortTimeString());

            SetDiscreteParameterValue("MapCode", "");

            SetDiscreteParameterValue("Company", company.Name);



            if ( _allUsers )
            {
                SetDiscreteParameterValue("UserList", "[USER: All Users]");
            }
            else
            {
                string strUsers = "";
                foreach ( string usr in _users )
                {
                    strUsers += ", " + usr;
                }

                // Substring(2) removes the leading ", " from the joined list; an empty _users list
                // throws here because strUsers is then shorter than two characters.
                SetDiscreteParameterValue("UserList", "[ USERS: " + strUsers.Substring(2) + " ]");
            }

            string strLogTable = company.Code + "_LOG";
            string strSQL = "";

            string strChange_Reason = "";
            List<SqlParameter> parameters = new List<SqlParameter>();

            // A null reason is sent as an empty string rather than skipping the filter.
            if (_changeReason != "-1")
            {
                // then filter by change reason
                strChange_Reason = " AND LOG_REAS = @changeReason ";
                parameters.Add(new SqlParameter("@changeReason", _changeReason ?? ""));
            }

            // The end bound is moved one day forward so that, with BETWEEN, rows logged at any
            // time on the end date itself stay inside the range; yyyyMMdd in the invariant culture
            // keeps the literal the same on every machine locale.
            strSQL += " declare @startdate smalldatetime, @enddate smalldatetime" +
                " set @startdate= '" + _startDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) +
                "' set @enddate = '" + _endDate.AddDays(1).ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "' ";

            strSQL += " SELECT * FROM ( ";

            

            // Under the Weigh_iT software type, LOG_SITE comes back null from both halves of the
            // union; otherwise this half returns 0 and the site half returns the real site.
            if (User.iHaulIt == (int)User.SoftwareType.Weigh_iT)
            {
                strSQL += " SELECT LOG_CUST, null AS LOG_SITE, CM03_NAME AS CM04_NAME, LOG_FNUM, SYSFIELDS_NAME, LOG_REAS, CD12_DESC, ";

            }
            else
            {
                strSQL += " SELECT LOG_CUST, 0 AS LOG_SITE, CM03_NAME AS CM04_NAME, LOG_FNUM, SYSFIELDS_NAME, LOG_REAS, CD12_DESC, ";
            }

            strSQL += " ISNULL( LOG_SERV, 0 ) LOG_SERV, LOG_BVAL, LOG_AVAL, LOG_USER, LOG_DATE, LOG_NOTES ";
            strSQL += " FROM " + strLogTable;

            // This half keeps log rows with no site and takes the name from cm03, while the second
            // half needs a site and takes the name from cm04 by customer and site, so a log row
            // can match only one half.
            strSQL += " INNER JOIN " + MelveZo.User.strDataBase_COMP + ".dbo.cm03 ON LOG_CUST = CM03_CUST AND LOG_SITE IS NULL ";
            strSQL += " LEFT OUTER JOIN " + MelveZo.User.strDataBase_COMP + ".dbo.cd12 ON LOG_REAS = CD12_CODE ";
            // SYSFIELDS has no database prefix, so it is read from the logging database that the
            // connection opens.
            strSQL += " LEFT OUTER JOIN SYSFIELDS ON LOG_FNUM = SYSFIELDS_ID ";

            strSQL += " WHERE LOG_TYPE = 12 OR LOG_TYPE = 13 OR LOG_TYPE = 14 ";

            strSQL += " UNION ";



            if ( User.iHaulIt == (int)User.SoftwareType.Weigh_iT )
            {
                strSQL += " SELECT LOG_CUST, null as LOG_SITE, CM04_NAME, LOG_FNUM, SYSFIELDS_NAME, LOG_REAS, CD12_DESC, ";

            }
            else
            {
                strSQL += " SELECT LOG_CUST, LOG_SITE, CM04_NAME, LOG_FNUM, SYSFIELDS_NAME, LOG_REAS, CD12_DESC, ";
            }

            strSQL += " ISNULL( LOG_SERV, 0 ) LOG_SERV, LOG_BVAL, LOG_AVAL, LOG_USER, LOG_DATE, LOG_NOTES  ";
            strSQL += " FROM " + strLogTable;
            strSQL += " INNER JOIN " + MelveZo.User.strDataBase_COMP + ".dbo.cm04 ON LOG_CUST = CM04_CUST AND LOG_SITE = CM04_SITE ";
            strSQL += " LEFT OUTER JOIN " + MelveZo.User.strDataBase_COMP + ".dbo.cd12 ON LOG_REAS = CD12_CODE ";
            strSQL += " LEFT OUTER JOIN SYSFIELDS ON LOG_FNUM = SYSFIELDS_ID ";

            strSQL += " WHERE LOG_TYPE = 12 OR LOG_TYPE = 13 OR LOG_TYPE = 14 ";

            // Wrapping the union as COMP_LOG lets the date, customer, reason, user and field
            // filters apply once to rows from both halves.
            strSQL += " ) AS COMP_LOG ";
            strSQL += " WHERE LOG_DATE BETWEEN @startdate AND @enddate ";
            // The customer bounds are written into the text as ints, and the reason clause is
            // empty when no reason filter was chosen.
            strSQL += " AND LOG_CUST BETWEEN " + _customerFrom + " AND " + _customerTo + strChange_Reason;
            
            if ( _allUsers == false )
            {
                strSQL += " AND ( ";
                // then filter by user
                int userIndex = 0;
                // Each user becomes a numbered parameter, so two users give "LOG_USER = @user0 OR
                // LOG_USER = @user1 OR"; the trailing OR is stripped before the query runs.
                foreach ( string usr in _users )
                {
                    string paramName = "@user" + userIndex++;
                    strSQL += " LOG_USER = " + paramName + " OR ";
                    parameters.Add(new SqlParameter(paramName, usr ?? ""));
                }

                strSQL += " ) ";
            }


            // This field filter runs only when _allFields is false.
            if ( !_allFields )
            {
                // Field numbers go into the text directly; each item of _fields is unboxed as an
                // int, so an item of any other type throws InvalidCastException.
                strSQL += " AND ( ";
                // then filter by field
                foreach ( int fld in _fields )
                {
                    strSQL += " LOG_FNUM = " + fld + " OR ";
                }

                strSQL += " ) ";
            }


            // Each filter loop ends with "OR " followed by " ) ", which gives "OR  )", and this
            // Replace turns that into ")" to close the group; the connection itself opens the
            // MELTEREN_LOGGING database.
            SqlDataAdapter adapter = new SqlDataAdapter( 
                strSQL.Replace("OR  )", ")"), 
                (new Database(
                    User.strServer,
                    User.strUserId,
                    User.strPassWord,
                    "MELTEREN_LOGGING",
                    true).GetConnection()));

            // The parameters are attached after the adapter has built its select command and
            // before Fill runs it.
            adapter.SelectCommand.Parameters.AddRange(parameters.ToArray());

            // Fill opens a closed connection itself and writes the rows into the COMP_LOG table of
            // ReportDataSet; the method then returns true in every case, and any failure surfaces
            // as an exception.
            adapter.Fill(this.ReportDataSet, "COMP_LOG");

            return true;
        }
    }
}
