/*
 * Exposes SOAP web methods that create unassigned scheduled calls and list no-service dates. Both
 * create methods check authorization, parse their string arguments and pass them to
 * SaveNewCallCore. SaveNewCallCore first runs ValidateParam against the CM05, CM12 and CM19
 * tables, then picks a work order number not already used in RM03U, RM03 or SM01, builds a
 * TxUnassignedCall and executes its save SQL. Every query goes through the shared db_Company
 * object, which CreateSchedCallForComp and GetNoServiceDays point at a company with
 * InitalizeCompDB before querying. Failures are returned as strings starting with "error - ", and
 * the work order number is returned on success.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Security;
using System.ComponentModel;
using TxObjects;

namespace WSRouting.WSRout_SchedCallIn
{
    /// <summary>
    /// Summary description for WS_CreateSchedCallIn
    /// </summary>
    [WebService(Namespace = "http://www.melteren.example", Description = "Web Service that takes several parameters to create an unassigned call", Name = "WS_CreateSchedCallIn")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    public class WS_CreateSchedCallIn : TxWebService.TxWebBase.TxWebBase
    {
        /// <summary>
        /// Assigns the inherited melterenMethodGroup field the ONDEMOND group when the service
        /// instance is built, before any web method runs.
        /// </summary>
        public WS_CreateSchedCallIn()
        {
            melterenMethodGroup = TxWebService.TxWebBase.TxWebBase.MethodGroup.ONDEMOND;
        }

        /// <summary>
        /// Creates a call as the fixed user WEB_USER. Unlike CreateSchedCallForComp, it never calls
        /// InitalizeCompDB, so it works against whatever db_Company the instance already holds.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = @"
        <summary>
        Create an Unassigned Scheduled Call
        </summary>
        <param name='date'>Date</param>
        <param name='time'>Start Time</param>
        <param name='timeto'>End Time</param>
        <param name='cust'>Customer Number [10 digits, unpadded]</param>
        <param name='site'>Site Number [4 digits, unpadded]</param>
        <param name='serv'>Service Number [3 digits, unpadded]</param>
        <param name='qty'>Quantity</param>
        <param name='charge'>Charge Rate</param>
        <param name='actv'>Activity Code [2 characters]</param>
        <param name='refn'>Reference</param>
        <param name='WO'>Work Order Number</param>
        <param name='Data'>Work Order Text</param>
        <returns>Returns Confirmation Number if successful and returns Error Message if unsuccessful</returns>")]
        public string CreateSchedCall(string date, string time, string timeto, string cust, string site, string serv, string qty, string charge, string actv, string refn, string WO, string Data)
        {
            try
            {
                // Only an ApplicationException from the authorization check becomes an error
                // string. Any other exception leaves the method.
                if (!IsAuthorized("~~"))
                {
                    return "error - Unauthorized user";
                }
            }
            catch (ApplicationException err)
            {
                return "error - " + err.Source + " - " + err.Message;
            }

            // An empty timeto becomes DateTime.MinValue, which SaveNewCallCore reads as "no end
            // time". An empty WO becomes 0, which means "allocate a number". Non-empty values that
            // fail to parse throw here, outside the try block.
            return SaveNewCallCore("WEB_USER", DateTime.Parse(date), DateTime.Parse(time), string.IsNullOrEmpty(timeto) ? DateTime.MinValue : DateTime.Parse(timeto), int.Parse(cust), int.Parse(site), int.Parse(serv), decimal.Parse(qty), decimal.Parse(charge), actv, refn, string.IsNullOrEmpty(WO) ? 0 : int.Parse(WO), Data);
        }


        [WebMethod(Description = @"
        <summary>
        Gets the list of No Service / Holiday Dates
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <returns>Returns the No Service / Holiday Dates.
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>RM20_DATE</term><description>No Service Date [DateTime]</description></item>
        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetNoServiceDays(string sLoginComp)
        {
            // The return type is a DataTable, so an unauthorized caller gets null instead of an
            // error string.
            if (!IsAuthorized("~~"))
            {
                return null;
            }

            // The company database must be selected before the query, because db_Company decides
            // which RM20 table is read.
            InitalizeCompDB(sLoginComp);

            return db_Company.GetDataView("SELECT * FROM RM20", "RM20").Table;
        }

        /// <summary>
        ///     Required:
        ///     sLoginComp, date, cust, site, serv, _actv
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Return boolean based when schedule call-in parameters saved in rm03u, company code is required.
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <param name='date'>Date</param>
        <param name='time'>Time</param>
        <param name='timeto'>Time To</param>
        <param name='cust'>Customer Number [10 digits, unpadded]</param>
        <param name='site'>Site Number [4 digits, unpadded]</param>
        <param name='serv'>Service Number [3 digits, unpadded]</param>
        <param name='qty'>Quantity</param>
        <param name='charge'>Charge</param>
        <param name='actv'>Activity</param>
        <param name='refn'>Reference</param>
        <param name='WO'>Work Order Number</param>
        <param name='Data'>Work Order Text</param>
        <returns>Returns Confirmation Number if successful and returns Error Message if unsuccessful</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public string CreateSchedCallForComp(string sLoginComp, string sLoginUser, string date, string time, string timeto, string cust, string site, string serv, string qty, string charge, string actv, string refn, string WO, string Data)
        {
            try
            {
                if (!IsAuthorized("~~"))
                {
                    return "error - Unauthorized user";
                }
            }
            catch (ApplicationException err)
            {
                return "error - " + err.Source + " - " + err.Message;
            }

            // The company database is selected before SaveNewCallCore, since every validation
            // query, lookup and save it runs uses db_Company.
            InitalizeCompDB(sLoginComp);
            string sConfNo = SaveNewCallCore(sLoginUser, DateTime.Parse(date), DateTime.Parse(time), string.IsNullOrEmpty(timeto) ? DateTime.MinValue : DateTime.Parse(timeto), int.Parse(cust), int.Parse(site), int.Parse(serv), decimal.Parse(qty), decimal.Parse(charge), actv, refn, string.IsNullOrEmpty(WO) ? 0 : int.Parse(WO), Data);

            return sConfNo;
        }

        /// <summary>
        /// Validates first, then fills a TxUnassignedCall, resolves a free work order number and
        /// saves. It returns either "error - " followed by a reason, or the work order number as
        /// the confirmation.
        /// </summary>
        private string SaveNewCallCore(string sLoginUser, DateTime _date, DateTime _time, DateTime _timeto, int _cust, int _site, int _serv, decimal _qty, decimal _charge, string _actv, string _refn, int _WO, string _Data)
        {
            string _reterr = "";
            // A missing row or a database null counts as "work order not required". Any other
            // value must read as True or False for bool.Parse to accept it.
            object woValue = db_Company.ExecuteScalar("Select CM05_W_O from CM05 where CM05_CUST=" + _cust + " and CM05_Site=" + _site + " and CM05_SERV=" + _serv);
            bool woRequired = woValue != null && woValue != DBNull.Value && bool.Parse(woValue.ToString());

            bool isValid = ValidateParam(_date, _cust, _site, _serv, _actv, _WO, _refn, ref _reterr,woRequired);

            if (!isValid)
            {
                return "error - " + _reterr;
            }
            //Save the call

            TxUnassignedCall _call = new TxUnassignedCall();
            _call.Charge = _charge;
            _call.Priority = 0;
            _call.Cust = _cust;
            _call.Site = _site;
            _call.Serv = _serv;
            _call.Quantity = _qty;
            _call.Activity = _actv;
            // Single quotes are doubled, the SQL escape for a quote inside a string literal,
            // before the text is stored on the call.
            _call.Reference = _refn.Replace("'", "''");
            // Takes the calendar day from _date and the clock time from _time. For example, a date
            // at midnight and a time of 14:30:00 give that day at 14:30:00.
            _call.Time = new DateTime(_date.Year, _date.Month, _date.Day, _time.Hour, _time.Minute, _time.Second);
            _call.Date = _date;

            // DateTime.MinValue marks a missing end time, so TimeTo is set equal to the start
            // time.
            if (_timeto == DateTime.MinValue)
            {
                _call.TimeTo = new DateTime(_date.Year, _date.Month, _date.Day, _time.Hour, _time.Minute, _time.Second);
            }
            else
            {
                _call.TimeTo = new DateTime(_date.Year, _date.Month, _date.Day, _timeto.Hour, _timeto.Minute, _timeto.Second);
            }

            string strWorkOrderNum = "";

            // ValidateParam has already rejected a supplied number that is in use, so this loop
            // normally does not run. If the number becomes taken in between, counter values are
            // drawn until one is free, and that one replaces the caller's number.
            if (_WO > 0)
            {
                strWorkOrderNum = _WO.ToString();

                while (!_IsWorkOrderAvailable(strWorkOrderNum))
                {
                    int _nextWO = TxSystemParameters.GetNextCountFor(TxSystemParameters.SystemParameters.LastWO);
                    strWorkOrderNum = _nextWO.ToString();
                }

                _call.WorkOrderNum = int.Parse(strWorkOrderNum);
            }
            else
            {
                // Draws at least one counter value. Any value already present in the three work
                // order tables is skipped. For example, if the counter gives 500 and 500 exists in
                // RM03, the loop draws 501 next.
                do
                {
                    int _nextWO = TxSystemParameters.GetNextCountFor(TxSystemParameters.SystemParameters.LastWO);
                    strWorkOrderNum = _nextWO.ToString();
                }
                while (!_IsWorkOrderAvailable(strWorkOrderNum));

                _call.WorkOrderNum = int.Parse(strWorkOrderNum);
            }

            _call.WorkOrderText = _Data.Replace("'", "''");
            string _sql = "";

            // An empty user ID falls back to the same WEB_USER identity used by CreateSchedCall.
            if (sLoginUser.Equals(""))
            {
                sLoginUser="WEB_USER";
            }
            _sql = _call.SaveNewCallSQL(sLoginUser, true);

            try
            {
                // The scalar result is cast to int and discarded. Any exception from running the
                // save, or from that cast, becomes an error string.
                int i = (int)db_Company.ExcuteScalar(_sql);
            }
            catch (Exception err)
            {
                return "error - " + err.Source + " - " + err.Message;
            }

            return _call.WorkOrderNum.ToString();
        }

        /// <summary>
        /// Counts matches for the number across RM03U, RM03 and SM01, combined with UNION ALL into
        /// the derived table AA. A single match anywhere makes the number unavailable.
        /// </summary>
        private Boolean _IsWorkOrderAvailable(string strWO)
        {
            int iResult = db_Company.GetRecordCount(@"(SELECT RM03U_WONU from RM03u where rm03u_wonu='" + strWO + @"' UNION ALL SELECT RM03_WONU from RM03 where rm03_wonu='" + strWO + @"' UNION ALL SELECT SM01_WONU from SM01 where sm01_wonu='" + strWO + @"')AA ");
            if (iResult > 0)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Runs its checks in a fixed order. The first failure writes its message to _reterr and
        /// returns false, so later checks are skipped.
        /// </summary>
        private bool ValidateParam(DateTime _date, int _cust, int _site, int _serv, string _actv, int _WO, string _refn, ref string _reterr,bool woRequired)
        {
            DataView dv = db_Company.GetDataView(@"select CM05_CUST, CM05_SITE, CM05_SERV, CM05_MAXL from cm05 
                                                  where CM05_CUST = " + _cust + @"
                                                  and CM05_SITE = " + _site + @"
                                                  and CM05_SERV =" + _serv, "validate");

            // No CM05 row exists for this customer, site and service combination.
            if (dv.Count == 0)
            {
                _reterr = "Cust/Site/Serv [" + _cust + "-" + _site + "-" + _serv + "] does not exists!";
                return false;
            }

            //validate activity
            dv = db_Company.GetDataView(@"
                select * from
                (
                select distinct cm12.*, case 
                when cm19_cust is null or(cm19_effd is null or cm19_effd > '" + _date.ToShortDateString() + @"') then 1 else 0 end as Red from (
	            SELECT * FROM CM12 WHERE cm12_active = 1 and cm12_staged = 0 and (cm12_unit='S' OR cm12_unit='V' OR cm12_unit='P')
	            ) cm12
                left outer join (select max(cm19_effd) as cm19_effd,cm19_actv,cm19_cust, cm19_site, cm19_serv from cm19 where 
                cm19_effd <= '" + _date.ToShortDateString() + @"' and cm19_cust=" + _cust + " and cm19_site=" + _site + " and cm19_serv=" + _serv + " group by cm19_actv, cm19_cust, \r\n                cm19_site, cm19_serv) cm19 on cm19_actv=cm12_code\r\n                )b\r\n                 where b.CM12_CODE = '" + (_actv ?? "").Replace("'", "''") + @"'
            ", "validate");


            // The query keeps active, non-staged CM12 activities whose unit is S, V or P. It
            // left-joins them to the latest CM19 entry on or before the call date. The computed
            // Red column does not filter rows, so only whether the code exists among those CM12
            // rows decides this check.
            if (dv.Count == 0)
            {
                _reterr = "Activity is invalid!";
                return false;
            }

            string strWO = "";

            // A work order number supplied by the caller is rejected if any of the three tables
            // already holds it.
            if (_WO > 0)
            {
                strWO = _WO.ToString();
                if (!_IsWorkOrderAvailable(strWO))
                {
                    _reterr = "Work Order [" + _WO + "] already exists!";
                    return false;
                }
            }

            // Only applies when CM05_W_O demanded a number and the caller sent none, that is, an
            // empty or zero WO.
            if (woRequired && _WO==0)
            {
                _reterr = "Work Order is required!";
                return false;
            }

            // The CM05 row is known to exist from the first check. Its CM05_POREQ value must read
            // as True or False.
            bool isPORequired = bool.Parse(db_Company.ExecuteScalar("Select CM05_POREQ from CM05 where CM05_CUST=" + _cust + " and CM05_Site=" + _site + " and CM05_SERV=" + _serv).ToString());

            // Only an exactly empty reference fails this check. A reference of spaces counts as
            // present.
            if (isPORequired && _refn.Equals(""))
            {
                _reterr = "PO is required!";
                return false;
            }

            return true;
        }
    }
}
