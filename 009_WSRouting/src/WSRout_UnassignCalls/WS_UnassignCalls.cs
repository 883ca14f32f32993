/*
 * Serves unassigned scheduled calls over SOAP as a DataTable, in four variants: all calls or one
 * customer's, each either run directly or after InitalizeCompDB with a company code. Every public
 * method first checks IsAuthorized("~~") and returns null when that fails. The two ForComp methods
 * then call InitalizeCompDB before querying. All four end in GetUnassignedCallCore, which builds
 * one SQL statement, adds a customer filter only for a non-empty customer number, and runs it
 * through db_Company.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web.Services.Protocols;
using System.Linq;
using System.Web.Services;
using TxWebService.TxWebBase;
using TxObjects;

namespace WSRouting.WSRout_UnassignCalls
{
    /// <summary>
    /// Declares WSI Basic Profile 1.1 conformance and hides the class from the designer toolbox. It
    /// also publishes the service as WS_UnassignCalls in the given XML namespace.
    /// </summary>
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    [WebService(Namespace = "http://www.melteren.example", Description = "Web Service that requests Unassigned calls",
         Name = "WS_UnassignCalls")]
    public class WS_UnassignCalls : TxWebBase
    {
        /// <summary>
        /// Runs the base constructor, then sets the inherited melterenMethodGroup to
        /// MelterenWebShort for every instance of this service.
        /// </summary>
        public WS_UnassignCalls()
            : base()
        {
            melterenMethodGroup = MethodGroup.MelterenWebShort;
        }


        /// <summary>
        /// The SoapHeader attribute fills the member named token from the request header before the
        /// body runs. This variant passes an empty customer number, so no customer filter is
        /// applied.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description =
        @"
        <summary>         
        Get listing of all Unassigned Scheduled Calls, using Authentication Key.
        </summary>
        <returns>Returns a listing of all Unassigned Scheduled Calls
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>customer</term><description>Customer Number [Max 10 characters]</description></item>
        <item><term>require time</term><description>Scheduled Date and Start Time </description></item>
        <item><term>size</term><description>Service Size</description></item>
        <item><term>activity</term><description>Activity Code [2 characters]</description></item>
        <item><term>service type</term><description>Service Type Code [2 characters]</description></item>
        <item><term>lifts</term><description>Lifts</description></item>
        <item><term>customer type</term><description>Customer Type Code [2 characters]</description></item>
        <item><term>reference</term><description>Reference</description></item>
        <item><term>service time window</term><description>Service Requied Start Time to End Time (Defaults to one hour) </description></item>
        <item><term>schedule</term><description>Schedule</description></item>
        <item><term>week code</term><description>Week Code [2 characters]</description></item>
        <item><term>day</term><description>Day of Week</description></item>
        </list>
        </returns>")]

        public DataTable GetAllUnassignedCall()
        {
            // On a failed check the method returns null rather than raising a SOAP fault, and no
            // query runs, so clients must handle a null table.
            if (!IsAuthorized("~~"))
                return null;

            DataTable dt = new DataTable("UnassignedCalls");

            // An empty string tells the core method to add no WHERE clause, giving every
            // unassigned call the query returns.
            dt = GetUnassignedCallCore("");

            return dt;
        }


        /// <summary>
        /// Same result shape as GetAllUnassignedCall, narrowed to one customer. An empty sCust
        /// returns the full list, and a null sCust makes the core method's sCust.Equals call throw
        /// NullReferenceException.
        /// </summary>
        [WebMethod(Description =
        @"
        <summary>         
        Get listing of Unassigned Scheduled Calls by Customer Number, using Authentication Key.
        </summary>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <returns>Return a listing of all Unassigned Scheduled Calls
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>customer</term><description>Customer Number [Max 10 characters]</description></item>
        <item><term>require time</term><description>Scheduled Date and Start Time </description></item>
        <item><term>size</term><description>Size</description></item>
        <item><term>activity</term><description>Activity Code [2 characters]</description></item>
        <item><term>service type</term><description>Service Type Code [2 characters]</description></item>
        <item><term>lifts</term><description>Lifts</description></item>
        <item><term>customer type</term><description>Customer Type Code [2 characters]</description></item>
        <item><term>reference</term><description>Reference</description></item>
        <item><term>service time window</term><description>Service Requied Start Time to End Time (Defaults to one hour) </description></item>
        <item><term>schedule</term><description>Schedule</description></item>
        <item><term>week code</term><description>Week Code [2 characters]</description></item>
        <item><term>day</term><description>Day of Week</description></item>
        </list>
        </returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetAllUnassignedCallByCust(string sCust)
        {
            if (!IsAuthorized("~~"))
                return null;

            DataTable dt = new DataTable("UnassignedCalls");

            // sCust is passed unchanged; quoting and escaping happen in the core method.
            dt = GetUnassignedCallCore(sCust);

            return dt;
        }


        /// <summary>
        /// Variant that calls InitalizeCompDB with sLoginComp before querying; the query itself is
        /// the same unfiltered one that GetAllUnassignedCall runs.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description =
        @"
        <summary>         
        Get listing of Unassigned Scheduled Calls.
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <returns>Return a listing of all Unassigned Scheduled Calls
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>customer</term><description>Customer Number [Max 10 characters]</description></item>
        <item><term>require time</term><description>Scheduled Date and Start Time </description></item>
        <item><term>size</term><description>Size</description></item>
        <item><term>activity</term><description>Activity Code [2 characters]</description></item>
        <item><term>service type</term><description>Service Type Code [2 characters]</description></item>
        <item><term>lifts</term><description>Lifts</description></item>
        <item><term>customer type</term><description>Customer Type Code [2 characters]</description></item>
        <item><term>reference</term><description>Reference</description></item>
        <item><term>service time window</term><description>Service Requied Start Time to End Time (Defaults to one hour) </description></item>
        <item><term>schedule</term><description>Schedule</description></item>
        <item><term>week code</term><description>Week Code [2 characters]</description></item>
        <item><term>day</term><description>Day of Week</description></item>
        </list>
        </returns>")]
        public DataTable GetAllUnassignedCallForComp(string sLoginComp, string sLoginUser)
        {
            if (!IsAuthorized("~~"))
                return null;

            // Sits between the authorization check and the query, which reads db_Company. Keep it
            // ahead of GetUnassignedCallCore so the query runs after this company setup.
            InitalizeCompDB(sLoginComp);

            DataTable dt = new DataTable("UnassignedCalls");

            dt = GetUnassignedCallCore("");

            return dt;
        }


        /// <summary>
        /// Combines the company setup of GetAllUnassignedCallForComp with the customer filter of
        /// GetAllUnassignedCallByCust. The same empty and null rules for sCust apply.
        /// </summary>
        [WebMethod(Description =
        @"
        <summary>         
        Get listing of Unassigned Scheduled Calls by Customer Number
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <returns>Return a listing of all Unassigned Scheduled Calls
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>customer</term><description>Customer Number [Max 10 characters]</description></item>
        <item><term>require time</term><description>Scheduled Date and Start Time </description></item>
        <item><term>size</term><description>Service Size</description></item>
        <item><term>activity</term><description>Activity Code [2 characters]</description></item>
        <item><term>service type</term><description>Service Type Code [2 characters]</description></item>
        <item><term>lifts</term><description>Lifts</description></item>
        <item><term>customer type</term><description>Customer Type Code [2 characters]</description></item>
        <item><term>reference</term><description>Reference</description></item>
        <item><term>service time window</term><description>Service Requied Start Time to End Time (Defaults to one hour) </description></item>
        <item><term>schedule</term><description>Schedule</description></item>
        <item><term>week code</term><description>Week Code [2 characters]</description></item>
        <item><term>day</term><description>Day of Week</description></item>
        </list>
        </returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetAllUnassignedCallByCustForComp(string sLoginComp, string sLoginUser, string sCust)
        {
            if (!IsAuthorized("~~"))
                return null;

            // Same ordering rule: company setup first, then the filtered query.
            InitalizeCompDB(sLoginComp);

            DataTable dt = new DataTable("UnassignedCalls");

            dt = GetUnassignedCallCore(sCust);

            return dt;
        }

        /// <summary>
        /// Builds and runs the one query behind every web method: an outer SELECT renames twelve
        /// columns of a derived table B. INNER joins to cm05, cm04, cm12, cm03, cd05 and CD11 drop
        /// any call lacking a match in one of them. The map, week code, log and schedule lookups
        /// are LEFT joins that leave nulls instead.
        /// </summary>
        private DataTable GetUnassignedCallCore(string sCust)
        {
            // SCHEDULE comes from RM02B, which buckets rm02_numb by thousands: below 2000 is Mon,
            // 2000-2999 is Tue, and so on up to 7000-7999 for Sun. Each weekday with any row adds
            // its abbreviation, so numbers 1005 and 3010 give 'Mon Wed ', and a service with no
            // rm02 rows gets a null SCHEDULE. DAY is DATENAME of rm03u_date, so its spelling
            // follows the server's language setting.
            DataTable dt = null;
            // The statement is assembled in a fixed order: the body, then the optional WHERE, then
            // the text that closes B; reordering the pieces gives invalid SQL. CUSTOMER is shown
            // as customer - site - service, so 1234, 5 and 2 give '1234 - 5 - 2'. REQUIRE TIME is
            // the style-0 start text, with ' - ' and the end time appended only when an end exists
            // and differs from the start.
            string strSQL = "";

            #region SQL String

            // TimeWindow takes the right seven characters of style-0 times, such as '9:30AM', and
            // its cases are tried in order. Distinct start and end give 'start - end', so 9:30AM
            // and 11:00AM give '9:30AM - 11:00AM'. A null start, or a midnight start with no end
            // or an equal end, gives the server's current time to one hour later. Equal
            // non-midnight times give start to start plus one hour (2:00PM gives '2:00PM -
            // 3:00PM'). A non-midnight start with no end reaches the else branch and yields ''.
            strSQL = @"
                declare @dateAssigned datetime set @dateAssigned='3/22/2011' 
				declare @dateUnassigned datetime set @dateUnassigned='3/21/2011' 
				declare @dateStart datetime set @dateStart='3/21/2011' 
				declare @dateStop datetime set @dateStop='3/21/2011' 
				
				
				select CUSTOMER, RM03U_TIME AS [REQUIRE TIME], CM05_SIZE AS SIZE, CM12_DESC AS ACTIVITY, CD05_DESC AS [SERVICE TYPE],
				RM03U_QTY AS LIFTS, CD11_DESC AS [CUSTOMER TYPE], RM03U_REFN AS REFERENCE, 
				TimeWindow AS [Service Time Window],
				SCHEDULE, Frequency AS [WEEK CODE], DayOfWeek as [DAY] from
				(
				SELECT dbo.fn_CreateContainerCSV(rm03u.RM03U_CUST, rm03u.RM03U_SITE, rm03u.RM03U_SERV) as containers,
                      rm03u.RM03U_ID, rm03u.RM03U_CUST, rm03u.RM03U_SITE, rm03u.RM03U_SERV, rm19.RM19_FLAG, CONVERT(nvarchar(6),  
                      rm03u.RM03U_CUST) + ' - ' + CONVERT(nvarchar(4), rm03u.RM03U_SITE) + ' - ' + CONVERT(nvarchar(3), rm03u.RM03U_SERV) 
                      AS Customer, rm03u.RM03U_QTY, rm03u.RM03U_ACTV, rm03u.RM03U_REFN, 
					  CONVERT(char(19) ,rm03u.RM03U_TIME,0) + case when rm03u_tim2 is not null and rm03u_tim2 <> rm03u_time then ' - ' + ltrim(right(CONVERT(char(19) ,rm03u.RM03U_TIM2,0),7)) else '' end AS RM03U_TIME, rm03u_time as TimeSort, rm03u_tim2 as TimeSort2,
					  rm03u.RM03U_DATE, rm03u.RM03U_WONU, CONVERT(char(19) ,rm03u.RM03U_TTKN,0) as TimeTaken, RM03U_TTKN, 
                      rm03u.RM03U_DATA, cm04.CM04_NAME, rtrim(cm04.CM04_CITY) + ', ' + cm04.CM04_STAT AS CM04_CITY, 
                      case 
                      when rm03u.RM03U_TIME is not null and rm03u.RM03U_TIM2 IS NULL 
                      and ltrim(right(CONVERT(char(19),rm03u.RM03U_TIME,0),7)) = '12:00AM' then 
						ltrim(right(CONVERT(char(19),GETDATE(),0),7)) + ' - ' + ltrim(right(CONVERT(char(19) ,DATEADD(hh,1,GETDATE()),0),7)) 
					  when rm03u.RM03U_TIME is not null and rm03u.RM03U_TIM2 IS not NULL and rm03u.RM03U_TIME <> rm03u.RM03U_TIM2 then
					  	ltrim(right(CONVERT(char(19),rm03u.RM03U_TIME,0),7)) + ' - ' + ltrim(right(CONVERT(char(19) ,rm03u.RM03U_TIM2,0),7)) 
					  when rm03u.RM03U_TIME is not null and rm03u.RM03U_TIM2 IS not NULL and ltrim(right(CONVERT(char(19),rm03u.RM03U_TIME,0),7)) = '12:00AM' then
						ltrim(right(CONVERT(char(19),GETDATE(),0),7)) + ' - ' + ltrim(right(CONVERT(char(19) ,DATEADD(hh,1,GETDATE()),0),7)) 					  	
					  when rm03u.RM03U_TIME is not null and rm03u.RM03U_TIM2 IS not NULL 
					  and ltrim(right(CONVERT(char(19),rm03u.RM03U_TIME,0),7)) <> '12:00AM'
					  and ltrim(right(CONVERT(char(19),rm03u.RM03U_TIM2,0),7)) <> '12:00AM' then
						ltrim(right(CONVERT(char(19),rm03u.RM03U_TIME,0),7)) + ' - ' + ltrim(right(CONVERT(char(19) ,DATEADD(hh,1,rm03u.RM03U_TIME),0),7)) 						
					  when rm03u.RM03U_TIME is null then
					  	ltrim(right(CONVERT(char(19),GETDATE(),0),7)) + ' - ' + ltrim(right(CONVERT(char(19) ,DATEADD(hh,1,GETDATE()),0),7)) 
                      else '' end 
                      as TimeWindow, 
                      cm05.CM05_SIZE, convert(varchar,cm05.CM05_SIZE) + ' ' +cm05.cm05_UOM AS CM05_SIZEUOM, cm12.CM12_DESC, cm12.CM12_CODE, 
					  cm03.CM03_NAME, SUBSTRING(ISNULL(cm04.CM04_NOT1, ''),0,200) 
                      + ' ' + SUBSTRING(ISNULL(cm04.CM04_NOT2, ''),0,200) AS SiteNotes, SUBSTRING(ISNULL(cm05.CM05_NOT1, ''),0,200) + ' ' + SUBSTRING(ISNULL(cm05.CM05_NOT2, ''),0,200) AS ServiceNotes, 
                      rm06.rm06_desc as cm04_map, cm04.CM04_MCOL, cm04.CM04_MROW, cm05.CM05_COMP, cd05.CD05_DESC, cm05.CM05_TYPE, 
                      rm08.RM08_NAME, cm04.CM04_LONG, cm04.CM04_LATT, cm05.CM05_WEEK as Week,
					  case when cm04_road is not null and len(ltrim(cm04_road)) > 0 then isnull(cast(cm04_anum as varchar), '') +' '+isnull(cm04_spfx, '')+' '+isnull(cm04_road, '') +' '+isnull(cm04_nesw, '')
					  else isnull(cm04_add2, '')+' '+isnull(cm04_add3, '')+' '+isnull(cm04_add4, '')+' '+isnull(cm04_add5, '') end as Address,

					  Schedule,
					  CD11_DESC,
					  WEEKCODE_DESC AS Frequency, DATENAME(dw, rm03u_date) as DayOfWeek, RM03U_UTKN as userTaken, rm03u_logid

					  FROM         rm03u INNER JOIN
                      cm05 ON rm03u.rm03u_CUST = cm05.CM05_CUST AND rm03u.rm03u_SITE = cm05.CM05_SITE AND rm03u.rm03u_SERV = cm05.CM05_SERV INNER JOIN
                      cm04 ON rm03u.rm03u_CUST = cm04.cm04_CUST AND rm03u.rm03u_SITE = cm04.cm04_SITE INNER JOIN
                      cm12 ON rm03u.RM03U_ACTV = cm12.CM12_CODE INNER JOIN
                      cm03 ON rm03u.rm03u_CUST = cm03.CM03_CUST INNER JOIN
                      cd05 ON cm05.CM05_TYPE = cd05.CD05_CODE LEFT OUTER JOIN
                      rm08 ON cm04.CM04_MCOL = rm08.RM08_MCOL AND cm04.CM04_MROW = rm08.RM08_MROW AND cm04.CM04_MAP = rm08.RM08_MAP
				  	  left outer join MELTEREN_DATA.dbo.WEEKCODE ON CM05_WEEK = WEEKCODE_CODE
					  LEFT OUTER JOIN RM19 ON RM03U_LOGID=RM19_LOGID 
                      left outer join rm06 on rm06_code=cm04_map
					left outer join(
						select distinct(convert(varchar, rm02.rm02_cust) + ' ' + convert(varchar,rm02.rm02_site) + ' ' + convert(varchar,rm02.rm02_serv)) as asd, rm02.rm02_cust,rm02.rm02_site,rm02.rm02_serv,
						case when Monday is null then '' else 'Mon ' end +
						case when Tuesday is null then '' else 'Tue ' end +
						case when Wednesday is null then '' else 'Wed ' end +
						case when Thursday is null then '' else 'Thu ' end +
						case when Friday is null then '' else 'Fri ' end +
						case when Saturday is null then '' else 'Sat ' end +
						case when Sunday is null then '' else 'Sun' end
						as Schedule
						from rm02					
						LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Monday from rm02 where rm02_numb < 2000 group by rm02_cust, rm02_site, rm02_serv) Mon on Mon.RM02_CUST=rm02.rm02_cust and Mon.RM02_SITE=rm02.rm02_site and Mon.RM02_SERV=rm02.rm02_serv
						LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Tuesday from rm02 where rm02_numb < 3000 AND rm02_numb >= 2000 group by rm02_cust, rm02_site, rm02_serv)   Tue on Tue.RM02_CUST=rm02.rm02_cust and Tue.RM02_SITE=rm02.rm02_site and Tue.RM02_SERV=rm02.rm02_serv
						LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Wednesday from rm02 where rm02_numb < 4000 AND rm02_numb >= 3000 group by rm02_cust, rm02_site, rm02_serv) Wed on Wed.RM02_CUST=rm02.rm02_cust and Wed.RM02_SITE=rm02.rm02_site and Wed.RM02_SERV=rm02.rm02_serv
						LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Thursday from rm02 where rm02_numb < 5000 AND rm02_numb >= 4000 group by rm02_cust, rm02_site, rm02_serv)  Thu on Thu.RM02_CUST=rm02.rm02_cust and Thu.RM02_SITE=rm02.rm02_site and Thu.RM02_SERV=rm02.rm02_serv
						LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Friday from rm02 where rm02_numb < 6000 AND rm02_numb >= 5000 group by rm02_cust, rm02_site, rm02_serv)    Fri on Fri.RM02_CUST=rm02.rm02_cust and Fri.RM02_SITE=rm02.rm02_site and Fri.RM02_SERV=rm02.rm02_serv
						LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Saturday from rm02 where rm02_numb < 7000 AND rm02_numb >= 6000 group by rm02_cust, rm02_site, rm02_serv)  Sat on Sat.RM02_CUST=rm02.rm02_cust and Sat.RM02_SITE=rm02.rm02_site and Sat.RM02_SERV=rm02.rm02_serv
						LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Sunday from rm02 where rm02_numb < 8000 AND rm02_numb >= 7000 group by rm02_cust, rm02_site, rm02_serv)    Sun on Sun.RM02_CUST=rm02.rm02_cust and Sun.RM02_SITE=rm02.rm02_site and Sun.RM02_SERV=rm02.rm02_serv
						) RM02B on rm02b.rm02_cust=rm03u.rm03u_cust and rm02b.rm02_site=rm03u.rm03u_site and rm02b.rm02_serv=rm03u.rm03u_serv
					  INNER JOIN CD11 ON CM03_CUSTTYPE=CD11_CODE
                      ";
            #endregion

            // Only an exact empty string skips the filter; a null sCust throws on this call.
            if (!sCust.Equals(""))
            {

                // Single quotes are doubled, so ab'c becomes 'ab''c' inside the literal. The
                // clause lands right after the CD11 join, inside B, so it filters rows before the
                // outer projection and sort.
                strSQL += "WHERE RM03U_CUST = '" + sCust.Replace("'", "''") + "'";

            }

            // Closes derived table B and sorts by its RM03U_TIME, which is formatted text. Rows
            // are therefore ordered by string comparison of the style-0 text, month abbreviation
            // first, not by datetime value.
            strSQL += @") B
					ORDER BY B.RM03U_TIME";

            // GetDataView receives the SQL and the name 'UNASSIGN'; only the Table behind the
            // returned view is kept and handed back to every web method.
            dt = db_Company.GetDataView(strSQL, "UNASSIGN").Table;

            return dt;

        }
    }
}
