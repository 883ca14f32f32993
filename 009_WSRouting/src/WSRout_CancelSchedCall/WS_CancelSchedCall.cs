/*
 * Exposes SOAP web methods that cancel an assigned scheduled call, identified by route date, route
 * number and sequence, and that report the disposal tickets and miscellaneous transactions tied to
 * such a call. Each public method first calls IsAuthorized against the incoming token header, and
 * returns false or a message when the check fails or throws ApplicationException. The
 * company-specific methods call InitalizeCompDB with the company code before any data access, so
 * db_Company then works on that company's data. Cancellation runs through CancelSchedCallCore,
 * which deletes the call and then clears the TR03 rows for that route and date once no rm03 rows
 * remain.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Security;
using System.ComponentModel;
using TxObjects;

namespace WSRouting.WSRout_CancelSchedCall
{
    /// <summary>
    /// Summary description for WS_CancelSchedCall
    /// </summary>
    [WebService(Namespace = "http://www.melteren.example", Description = "Web Service that takes several parameters(date,route,seq) to cancel a scheduled call", Name = "WS_CancelSchedCall")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    public class WS_CancelSchedCall : TxWebService.TxWebBase.TxWebBase
    {
        public WS_CancelSchedCall()
        {
            // Set in the constructor so the group is in place on every instance before any web
            // method on it runs.
            melterenMethodGroup = TxWebService.TxWebBase.TxWebBase.MethodGroup.ONDEMOND;
        }

        /// <summary>
        /// Only the authorization check sits inside the try, so a malformed date, route or sequence
        /// string throws from the parse calls below and reaches the caller as a SOAP fault, not as
        /// false. This method does not call InitalizeCompDB and uses whatever db_Company the base
        /// class provides.
        /// </summary>
        [WebMethod(Description = @"
        <summary>         
        Cancel an Assigned Scheduled Call, using Authentication Key.
        </summary>
        <param name='routdate'>Route Date</param>
        <param name='route'>Route Number [4 digits]</param>
        <param name='seq'>Sequence</param>
        <returns>Returns 'True' if Call was sucessfully cancelled.</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public bool CancelSchedCall(string routdate, string route, string seq)
        {
            try
            {
                if (!IsAuthorized("~~"))
                {
                    return false;
                }
            }
            catch (ApplicationException err)
            {
                string s = err.Source + " - " + err.Message;

                return false;
            }

            // Parsing uses the server's current culture; a route of "0012" parses to 12, and seq
            // must be a decimal string such as "3" or "3.5".
            return CancelSchedCallCore(DateTime.Parse(routdate), int.Parse(route), decimal.Parse(seq));
        }

        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = @"
        <summary>
        Cancel an Assigned Scheduled Call
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <param name='routdate'>Route Date</param>
        <param name='route'>Route Number [4 digits]</param>
        <param name='seq'>Sequence Number</param>
        <returns>Returns 'True' if Call was sucessfully cancelled.</returns>")]
        public bool CancelSchedCallForComp(string sLoginComp, string sLoginUser, string routdate, string route, string seq)
        {
            try
            {
                if (!IsAuthorized("~~"))
                {
                    return false;
                }
            }
            catch (ApplicationException err)
            {
                string s = err.Source + " - " + err.Message;

                return false;
            }

            // Must run before the cancel so the delete and the TR03 cleanup both hit this
            // company's database.
            InitalizeCompDB(sLoginComp);
            return CancelSchedCallCore(DateTime.Parse(routdate), int.Parse(route), decimal.Parse(seq));
        }

        /// <summary>
        /// Returns the result of DeleteCall; the TR03 cleanup that follows never changes the value
        /// returned.
        /// </summary>
        private bool CancelSchedCallCore(DateTime _routdate, int _route, decimal _seq)
        {
            bool blnReply = false;
            TxCall _call = null;

            _call = new TxAssignedCall(_routdate, _route, _seq,false);
            if (_call != null)
            {
                blnReply = _call.DeleteCall();

                if (blnReply)
                //remove tr03 if no more rm03 exist for this route and date
                {
                    // The existence check and the delete run as one SQL batch on the server. The
                    // date is written with ToShortDateString, so it uses the server's short date
                    // format. For example, with route 12, the TR03 rows with TR03_NUMB = 12 for
                    // that date are removed only if no rm03 row for that date and route 12 is
                    // left.
                    db_Company.ExcuteSqlNonQuery(@"if not exists(select * from rm03 where rm03_date='" + _routdate.ToShortDateString() + "' and rm03_rout =" + _route.ToString() + ") begin DELETE FROM TR03 WHERE TR03_NUMB = " + _route.ToString() + " AND TR03_DATE = '" + _routdate.ToShortDateString() + "' end ");
                }
            }

            return blnReply;
        }

        /// <summary>
        ///     Required:
        ///     _routdate, _route, _seq
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Verify if there are Disposal Tickets associated with a Call.
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <param name='_routdate'>Route Date</param>
        <param name='_route'>Route Number [4 digits]</param>
        <param name='_seq'>Sequence Number</param>
        <returns>Returns message with number of Disposal Tickets</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public string CheckDisposalTickets(string sLoginComp, string sLoginUser, DateTime _routdate, int _route, decimal _seq)
        {
            // Unlike the cancel methods, failures come back as text: "Unauthorize User" when the
            // check fails, or the exception source and message when ApplicationException is
            // thrown.
            try
            {
                if (!IsAuthorized("~~"))
                {
                    return "Unauthorize User";
                }
            }
            catch (ApplicationException err)
            {
                return err.Source + " - " + err.Message;
            }


            InitalizeCompDB(sLoginComp);
            // Stays empty when no matching rows exist, so an empty reply means the call has no
            // tickets or transactions.
            string sResult="";

            // Counts lm02 rows whose SEQ1 and SEQ2 both equal the sequence, plus mt02 rows with
            // that sequence, for the same date and route. UNION ALL keeps duplicate rows so that
            // each row counts. The text is a parenthesized subquery aliased y.
            int iDispTicketsCount=db_Company.GetRecordCount(@"(   select 0 as x from lm02 where LM02_rDATE='" + _routdate.ToShortDateString() + @"' and LM02_ROUT=" + _route.ToString() + " and LM02_SEQ1=" + _seq.ToString() + " and LM02_SEQ2=" + _seq.ToString() + @"
	                                                        union all
                                                            select 0 as x from mt02 where MT02_DATE='" + _routdate.ToShortDateString() + @"' and MT02_ROUT=" + _route.ToString() + " and MT02_SEQU=" + _seq.ToString() + ")y");
            // Same query with an extra condition on each branch: the idte column must be non-null,
            // which counts the invoiced subset.
            int iDispTicketsInvoicedCount = db_Company.GetRecordCount(@"(   select 0 as x from lm02 where LM02_rDATE='" + _routdate.ToShortDateString() + @"' and LM02_ROUT=" + _route.ToString() + " and LM02_SEQ1=" + _seq.ToString() + " and LM02_SEQ2=" + _seq.ToString() + @" and lm02_idte is not null
	                                                        union all
                                                            select 0 as x from mt02 where MT02_DATE='" + _routdate.ToShortDateString() + @"' and MT02_ROUT=" + _route.ToString() + " and MT02_SEQU=" + _seq.ToString() + " and mt02_idte is not null)y");

            if (iDispTicketsCount > 0)
            {
                sResult = iDispTicketsCount + " Disposal Tickets and/or Misc. Transactions exist for this call.";

                if (iDispTicketsInvoicedCount > 0)
                {
                    // For example, 3 matching rows with 1 invoiced gives "3 Disposal Tickets
                    // and/or Misc. Transactions exist for this call. 1 of these records are
                    // invoiced and will not be deleted."
                    sResult += " " + iDispTicketsInvoicedCount + " of these records are invoiced and will not be deleted.";
                }
            }

            return sResult;
        }
    }
}
