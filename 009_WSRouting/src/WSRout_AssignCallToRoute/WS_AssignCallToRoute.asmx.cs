/*
 * Web service that adds a call to a route and lists routes for a week code. Both create methods
 * check authorization, parse their string arguments and pass them to SaveRoutedCall; the ForComp
 * variant first switches db_Company to the given company. SaveRoutedCall runs ValidateParam's
 * checks in order, then inserts a row into RM02 at the route's next sequence and returns the new
 * identity as text. Validation and database failures come back as strings starting with "error -
 * "; parse failures throw instead.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using TxWebService.TxWebBase;
using System.ComponentModel;
using TxObjects;
using MelveZo;

namespace WSRouting.WSRout_AssignCallToRoute
{
    /// <summary>
    /// Summary description for WS_AssignCallToRoute
    /// </summary>
    [WebService(Name = "WS_AssignCallToRoute", Namespace = "http://www.melteren.com", Description = "Web Service that takes several parameters to assign a call to specific route")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]

    [ToolboxItem(false)]
    public class WS_AssignCallToRoute : TxWebBase
    {
        public WS_AssignCallToRoute()
        {
            melterenMethodGroup = MethodGroup.Routing;
        }

        #region helper functions

        /// <summary>
        /// Works against whatever db_Company the instance already holds; no company is selected
        /// here.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description=@"
        <summary>
        Add a Call to a Route, using Authentication Key.
        </summary>
        <param name='route'>Route Number [4 digits]</param>
        <param name='cust'>Customer Number [10 digits, unpadded]</param>
        <param name='site'>Site Number [4 digits, unpadded]</param>
        <param name='serv'>Service Number [Max 3 characters]</param>
        <param name='actv'>Activity Code [2 characters]</param>
        <param name='lifts'>Lifts</param>
        <returns>Returns the Call ID if Call is Added to Route Successfully.</returns>")]
        public string CreateRoutedCall(string route, string cust, string site, string serv, string actv, string lifts)
        {
            if (!this.IsAuthorized("~~"))
            {
                return "error - Unauthorized user";
            }

            // int.Parse and decimal.Parse throw on non-numeric input. That exception is not caught
            // here, so the caller gets a fault rather than an "error - " string.
            return this.SaveRoutedCall(int.Parse(route), int.Parse(cust), int.Parse(site), int.Parse(serv), actv, decimal.Parse(lifts));
        }

        [WebMethod(Description=@"
        <summary>
        Add a Call to a Route
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <param name='route'>Route Number [4 digits]</param>
        <param name='cust'>Customer Number [10 digits, unpadded]</param>
        <param name='site'>Site Number [4 digits, unpadded]</param>
        <param name='serv'>Service Number [3 digits, unpadded]</param>
        <param name='actv'>Activity Code [2 characters]</param>
        <param name='lifts'>Lifts</param>
        <returns>Returns the Call ID if Call is Added to Route Successfully.</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public string CreateRoutedCallForComp(string sLoginComp, string sLoginUser, string route, string cust, string site, string serv, string actv, string lifts)
        {
            if (!this.IsAuthorized("~~"))
            {
                return "error - Unauthorized user";
            }
            // The company database must be set before SaveRoutedCall, because every validation
            // query and the insert use db_Company.
            this.InitalizeCompDB(sLoginComp);
            return this.SaveRoutedCall(int.Parse(route), int.Parse(cust), int.Parse(site), int.Parse(serv), actv, decimal.Parse(lifts));

        }
        #endregion

        #region private functions

        /// <summary>
        /// Returns the new call ID as a string on success. Otherwise it returns "error - " with the
        /// reason from ValidateParam, or the exception source and message if the insert fails.
        /// </summary>
        private string SaveRoutedCall(int _route, int _cust, int _site, int _serv, string _actv, decimal _lifts)
        {
            string _reterr = "";
            bool ret = this.ValidateParam(_route, _cust, _site, _serv, _actv, _lifts, ref _reterr);
            if (!ret)
            {
                return "error - " + _reterr;
            }
            int result = 0;
            string strSQL = "";

            // The next sequence is the route's highest RM02_SEQU plus 1, or 1 for an empty route.
            // For example, sequences 1 to 5 on route 1203 give 6. The INSERT lists no columns, so
            // the values must match RM02's column order. SCOPE_IDENTITY returns the identity
            // created by this insert within the batch.
            strSQL = "declare @last_seq decimal\r\n" +
                       "                       select @last_seq =  isnull(MAX(rm02_sequ)+1,1) from rm02 where RM02_NUMB = " + _route.ToString() + "\r\n" +
                       "                       INSERT INTO RM02 VALUES(" + _route.ToString() + ",@last_seq," + _cust.ToString() + "," + _site.ToString() + "," + _serv.ToString() + "," + _lifts.ToString() + ",'" + (_actv ?? "").Replace("'", "''") + "')\r\n" +
                       "                       SELECT SCOPE_IDENTITY()";
            try
            {
                result = Convert.ToInt32(this.db_Company.ExecuteScalar(strSQL));
            }
            catch (Exception e)
            {
                return "error - " + e.Source + " - " + e.Message;
            }
            
            return result.ToString();
        }

        /// <summary>
        /// Runs five checks in order and stops at the first failure, putting its message in
        /// _reterr. The checks cover: the customer, site and service exist and are open; the
        /// service type is allowed on the route; a max-lifts value is set and not exceeded; the
        /// total routed lifts stay within that max; and the activity is usable.
        /// </summary>
        private bool ValidateParam(int _route, int _cust, int _site, int _serv, string _actv, decimal _lifts, ref string _reterr)
        {
            //Validate Customer
            DataView dv = this.db_Company.GetDataView("select CM03_CDTE, CM04_EDTE, CM05_EDTE from cm03 \r\n" +
                                                   "                                                   inner join cm04\r\n" +
                                                   "                                                   on cm03.CM03_CUST = cm04.CM04_CUST\r\n" +
                                                   "                                                   inner join cm05\r\n" +
                                                   "                                                   on cm04.CM04_CUST = cm05.CM05_CUST and cm04.CM04_SITE = cm05.cm05_site\r\n" +
                                                   "                                                   where CM03_CUST = " + _cust.ToString() + " and cm04.CM04_SITE = " + _site.ToString() + " and cm05.CM05_SERV = " + _serv.ToString(), "validate");
            if (dv.Count == 0)
            {
                _reterr = "Cust. " + _cust.ToString() + " does not exists!";
                return false;
            }
            // Any close or end date on the customer, site or service counts as closed.
            if (dv[0]["CM03_CDTE"] != DBNull.Value || dv[0]["CM04_EDTE"] != DBNull.Value || dv[0]["CM05_EDTE"] != DBNull.Value)
            {
                _reterr = "Cust. " + _cust.ToString() + " is closed!";
                return false;
            }

            //Validate Service type for the route
            dv = this.db_Company.GetDataView("select CM05_CUST, CM05_SITE, cm05_serv, RM01_NUMB, CM05_TYPE, rm01_type from cm05\r\n" +
                                           "                                           inner join rm00a\r\n" +
                                           "                                           on CM05.CM05_TYPE = rm00a.RM00A_SERV\r\n" +
                                           "                                           inner join rm01\r\n" +
                                           "                                           on rm01.RM01_TYPE =rm00a.RM00A_ROUT\r\n" +
                                           "                                           where CM05_CUST = " + _cust.ToString() + "\r\n" +
                                           "                                           and CM05_SITE = " + _site.ToString() + "\r\n" +
                                           "                                           and CM05_SERV =" + _serv.ToString() + "\r\n" +
                                           "                                           and RM01_NUMB =" + _route.ToString(), "validate");
            // Empty when no RM00A mapping links the service's type to the type of this route
            // number.
            if (dv.Count == 0)
            {
                _reterr = "Service type is not valid for route " + _route.ToString() + "!";
                return false;
            }

            //Validate route Max lifts
            dv = this.db_Company.GetDataView("select CM05_CUST, CM05_SITE, CM05_SERV, CM05_MAXL from cm05 \r\n" +
                                                  "                                                  where CM05_CUST = " + _cust.ToString() + "\r\n" +
                                                  "                                                  and CM05_SITE = " + _site.ToString() + "\r\n" +
                                                  "                                                  and CM05_SERV =" + _serv.ToString(), "validate");
            double maxLifts = 0;
            if (dv.Count > 0)
            {
                if (dv[0]["CM05_MAXL"] == DBNull.Value)
                {
                    _reterr = "Max. Lift[CM05_MAXL] is null!";
                    return false;
                }

                // First checks the new lifts alone against CM05_MAXL; the running total is checked
                // below.
                if (_lifts > decimal.Parse(dv[0]["CM05_MAXL"].ToString()))
                {
                    _reterr = "lifts [" + _lifts.ToString() + "] greater than the service max. lifts!";
                    return false;
                }
                maxLifts = double.Parse(dv[0]["CM05_MAXL"].ToString());
            }
            else
            {
                _reterr = "Service [" + _cust.ToString() + "-" + _site.ToString() + "-" + _serv.ToString() + "] does not exist!";
                return false;
            }

            // An aggregate without GROUP BY always returns one row, so dv[0] exists even when no
            // RM02 rows match; SUM is then null.
            dv = this.db_Company.GetDataView("select sum(rm02_qty) as totallifts from rm02 where \r\n" +
                    "                    RM02_CUST = " + _cust.ToString() + " and RM02_SITE = " + _site.ToString() + " and RM02_SERV = " + _serv.ToString(), "validate");

            double maxLifts2 = 0;
            // With no existing rows the total is set to 1, not to _lifts. Otherwise it is the
            // existing sum plus the new lifts. For example, a max of 3, an existing sum of 2 and 2
            // new lifts give 4, which fails.
            if (dv[0]["totallifts"] == DBNull.Value)
            {
                maxLifts2 = 1;
            }
            else
            {
                maxLifts2 = double.Parse(dv[0]["totallifts"].ToString()) + (double)_lifts;
            }
  
            if (maxLifts2 > maxLifts)
            {
                _reterr = maxLifts2.ToString() + " exceeds service's max lifts!";
                return false;
            }

            // The activity must exist in CM12 as active, routable and not staged.
            dv = this.db_Company.GetDataView("select * from cm12 where cm12_code = '" + (_actv ?? "").Replace("'", "''") + "' and cm12_active = 1 and cm12_routable = 1 and cm12_staged = 0", "validate");
            if (dv.Count == 0)
            {
                _reterr = "Invalid activity for this route!";
                return false;
            }
            return true;
        }

        #endregion

        #region exported methods
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description=@"
        <summary>
        Gets a list of Routes based on day of week. Company code is required.
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <param name='sWeekCode'>Week Code [2 characters]</param>
        <returns>A Data Table containing a list of Routes based on day of week,
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>combodisplay</term><description>Route # and Description combination</description></item>
        <item><term>rm01_numb</term><description>Route Number [4 digits]</description></item>
        <item><term>rm01_type</term><description>Route Type</description></item>
        <item><term>rm01_active</term><description>Active ['0' = Inactive , '1' = Active ]</description></item>
        <item><term>cd14_voluom</term><description>Route Type UOM Code [2 characters]</description></item>
        </list>
        </returns>")]
        public System.Data.DataTable GetRoutesByDOWForComp(string sLoginComp, string sLoginUser, string sWeekCode)
        {
            // Returns null both when authorization fails and when it throws ApplicationException;
            // other exceptions propagate.
            try
            {
                if (IsAuthorized("~~") == false)
                {
                    return null;
                }
            }
            catch (ApplicationException)
            {
                return null;
            }

            InitalizeCompDB(sLoginComp);

            DataTable dtb_output = null;
            // The week code picks a band of a thousand route numbers: "2" gives 2000 to 3000, and
            // the strict bounds keep routes 2001 to 2999. A non-numeric code throws from
            // int.Parse.
            int startVal = int.Parse(sWeekCode) * 1000;

            int endVal = startVal + 1000;
            // COMBODISPLAY drops the first digit of the route number, so route 2105 with
            // description "North" shows as "105 - North". Only active routes with a matching CD14
            // type are returned.
            dtb_output = this.db_Company.GetDataView("SELECT substring(cast(RM01_NUMB as nvarchar(4)), 2, 3) + ' - ' + RM01_DESC AS COMBODISPLAY, RM01_NUMB, RM01_TYPE, RM01_ACTIVE, CD14_VOLUOM FROM RM01 " +
                                                     " INNER JOIN CD14 on RM01_TYPE=CD14_CODE " +
                                                     " WHERE RM01_NUMB > " + startVal.ToString() + " AND RM01_NUMB < " + endVal.ToString() + " AND RM01_ACTIVE = 1 ORDER BY RM01_NUMB", "RM01").Table;

            // The placeholder row is added after the ordered rows, so it comes last. It carries
            // RM01_NUMB -1, with RM01_TYPE and CD14_VOLUOM left as DBNull.
            DataRow tempRow = dtb_output.NewRow();
            tempRow["COMBODISPLAY"] = "No Route Selected";
            tempRow["RM01_NUMB"] = -1;
            tempRow["RM01_ACTIVE"] = 1;

            dtb_output.Rows.Add(tempRow);
            return dtb_output;
        }

        #endregion
    }

}
