/*
 * Reads service schedules, code tables, activity rates, users and mail groups for web-service
 * callers. Each public or helper method first calls IsAuthorized and returns null or an empty list
 * when that fails. The service, code-table and rate methods call InitalizeCompDB with the login
 * company before touching db_Company, then return the Table behind a GetDataView result. GetUsers
 * and GetMailGroups query db_Data instead and copy rows into LoginUser and MailGroup objects,
 * logging failures through Log. GetServices is a thin wrapper that forwards to GetService.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using TxWebService.TxWebBase;
using MelveZo;

namespace WSCustomer.WSCustomer_Cust
{
    public partial class WS_Cust : TxWebService.TxWebBase.TxWebBase
    {

        /// <summary>
        /// Builds one display line for the next scheduled visit from
        /// CommonUtility.GetNextServiceInfo, using today's date as the starting point. It returns
        /// null when authorization fails.
        /// </summary>
        string GetNextServiceDate(string sLoginComp, int nCust, int nSite, int nServ)
        {
            /************************************************************************
        	    Name:
	  		        WS_Cust.GetNextServiceDate

                Description:
			        This method calculates the next service date for the customer services
                    
                Parameters:
		            string sLoginComp
			        int nCust - Customer number
			        int nSite - Site number
			        int nServ - Service number
                

                Returns:  the next service date  
			  
	        ************************************************************************/

            string sNextServiceDate = null;
            if (IsAuthorized("~~"))
            {
                // Points the shared db_Company connection at the caller's company, so it has to
                // run before any company query in this class.
                InitalizeCompDB(sLoginComp);

                CommonUtility.NEXTSERVICE nextService =  CommonUtility.GetNextServiceInfo( nCust, nSite, nServ,DateTime.Today );
                                
                // A site of 0 adds the site number as a prefix. For example, site 3, service 1,
                // day Mon, route 12 and sequence 40 give "3-1 :Mon 12-40 " plus the short date.
                // Otherwise the line starts at the service number. ToShortDateString follows the
                // server's current culture.
                if (nSite==0)
                    sNextServiceDate =nextService.Site + "-" + nextService.Service + " :" + nextService.DayOfWeek + " "+ nextService.Route  + "-"  + nextService.Sequence + " "+nextService.Date.ToShortDateString();
                else
                    sNextServiceDate = nextService.Service + " :" + nextService.DayOfWeek + " "+ nextService.Route  + "-"  + nextService.Sequence + " "+nextService.Date.ToShortDateString();

            }

            return sNextServiceDate;
        }

        /// <summary>
        /// Returns every column and row of cd05 with no filter, or null when authorization fails.
        /// </summary>
        DataTable GetServiceTypeCode(string sLoginComp)
        {

            DataTable ServiceTypeCodeTable = null;


            /************************************************************************
                Name:
                    WS_Cust.GetServiceTypeCode

                Description:
                    This method retrieves the service type codes from the code tables for company.

                Parameters:
                    string sLoginComp


                Returns:  table of service type codes   

            ************************************************************************/
            if (IsAuthorized("~~"))
            {
                // Must come before the query so that db_Company reads the right company's code
                // tables.
                InitalizeCompDB(sLoginComp);
                
                string SQL = "select * from cd05" ;
                ServiceTypeCodeTable = db_Company.GetDataView( SQL, "cd05").Table;
            }

            return ServiceTypeCodeTable;
        }

        DataTable GetBillingCycleCode(string sLoginComp)
        {

            DataTable BillingCycleCodeTable = null;


            /************************************************************************
                Name:
                    WS_Cust.GetBillingCycleCode

                Description:
                    This method retrieves the billing cycle codes from the code tables for company.

                Parameters:
                    string sLoginComp


                Returns:  table of billing cycle codes   

            ************************************************************************/
            if (IsAuthorized("~~"))
            {
                InitalizeCompDB(sLoginComp);

                // The first SELECT adds a 'None' row with code '-1' and active bit 1. Because it
                // reads FROM cd17, UNION collapses it to a single row, but it disappears entirely
                // if cd17 is empty. Ordering by cd17_active puts inactive codes (0) first, and the
                // None row sorts among the active ones.
                string SQL = "SELECT '-1' as CD17_CODE, 'None' as CD17_DESC, cast(1 as bit) as  cd17_active FROM cd17 union SELECT CD17_CODE, CD17_DESC, cd17_active FROM cd17 order by cd17_active" ;
                BillingCycleCodeTable = db_Company.GetDataView( SQL, "cd17").Table;
            }

            return BillingCycleCodeTable;
        }

        DataTable GetStopReasonCode(string sLoginComp)
        {

            DataTable StopReasonCodeTable = null;


            /************************************************************************
                Name:
                    WS_Cust.GetStopReasonCode

                Description:
                    This method retrieves the stop reason codes from the code tables for company.

                Parameters:
                    string sLoginComp


                Returns:  table of stop reasons codes   

            ************************************************************************/
            if (IsAuthorized("~~"))
            {
                InitalizeCompDB(sLoginComp);

                // Like the other code-table readers, this has no filter or ordering, so the caller
                // gets cd03 as stored.
                string SQL = "select * from cd03";
                StopReasonCodeTable = db_Company.GetDataView( SQL, "cd03").Table;
            }

            return StopReasonCodeTable;
        }

        /// <summary>
        /// A service of 0 makes GetService return every service on the site. Passing "false" drops
        /// services whose suspend date has passed.
        /// </summary>
        DataTable GetServices(string sLoginComp, int nCust, int nSite)
        {
            return GetService(sLoginComp, nCust, nSite, 0, "false");
        }

        DataTable GetService(string sLoginComp, int nCust, int nSite, int nServ, string includeSuspended)
        {

            DataTable ServiceTable=null;


            /************************************************************************
                Name:
                    WS_Cust.GetService

                Description:
                    This method retrieves the service records for a site.

                Parameters:
                    string sLoginComp
                    int nCust
                    int nSite
                    int nServ

                Returns:  table of service records     

            ************************************************************************/

            if (IsAuthorized("~~"))
            {
                InitalizeCompDB(sLoginComp);
                bool includeSuspendedServices;
                // TryParse leaves the flag false on null or unparseable text such as "yes". In
                // that case suspended services stay excluded.
                bool.TryParse(includeSuspended, out includeSuspendedServices);
                
                // The derived table renames columns and builds Schedule from rm02 route counts,
                // with each thousand-block of rm02_numb mapped to a day. Numbers below 2000 count
                // as Mon, 2000–2999 as Tue, and so on up to 7000–7999 as Sun; 8000 and above never
                // appear. For example, rows numbered 1500 and 4200 give "Mon Thu ". The inner
                // joins to CD04, CD05, cd17 and WEEKCODE drop any service whose unit, type, cycle
                // or week code has no matching row. NAME, ADDRESS and SUSPENDED are always empty
                // or null.
                string SQL=@"SELECT * FROM (
	SELECT CM05_CUST AS CUST, CM05_SITE AS SITE, CM05_SERV AS SERV, CM05_COMP AS COMPACT, CM05_XDTE AS EXPIRY, CM05_EDTE AS SUSPEND, 
'' AS NAME, null AS ADDRESS, cm05_edte AS STOPPED, null AS SUSPENDED, CM05_QTY AS QTY, 
CM05_SIZE AS SIZE, CD04_DESC AS UOM, CM05_WEEK AS WEEK, CD05_DESC AS SERVTYPE, CM05_WEEK AS WEEKCODE, 
CM05_MAXL AS MAXLIFTS, CD03_DESC AS STOPREASON, WEEKCODE_DESC AS WEEKCODEDESC, cm05.*, CD17_DESC,
case when Monday is null then '' else 'Mon ' end +
case when Tuesday is null then '' else 'Tue ' end +
case when Wednesday is null then '' else 'Wed ' end +
case when Thursday is null then '' else 'Thu ' end +
case when Friday is null then '' else 'Fri ' end +
case when Saturday is null then '' else 'Sat ' end +
case when Sunday is null then '' else 'Sun' end
as Schedule
				FROM cm05 
				INNER JOIN CD04 ON CD04_CODE=CM05_UOM 
				INNER JOIN CD05 ON CD05_CODE=CM05_TYPE 
                INNER JOIN cd17 ON CD17_CODE=CM05_CYCL
				LEFT OUTER JOIN CD03 ON CD03_CODE=CM05_ECOD 
				INNER JOIN MELTEREN_DATA.dbo.WEEKCODE ON WEEKCODE_CODE=CM05_WEEK
				LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Monday from rm02 where rm02_numb < 2000 group by rm02_cust, rm02_site, rm02_serv) Mon on Mon.RM02_CUST=cm05_cust and Mon.RM02_SITE=cm05_site and Mon.RM02_SERV=cm05_serv
				LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Tuesday from rm02 where rm02_numb < 3000 AND rm02_numb >= 2000 group by rm02_cust, rm02_site, rm02_serv)   Tue on Tue.RM02_CUST=cm05_cust and Tue.RM02_SITE=cm05_site and Tue.RM02_SERV=cm05_serv
				LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Wednesday from rm02 where rm02_numb < 4000 AND rm02_numb >= 3000 group by rm02_cust, rm02_site, rm02_serv) Wed on Wed.RM02_CUST=cm05_cust and Wed.RM02_SITE=cm05_site and Wed.RM02_SERV=cm05_serv
				LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Thursday from rm02 where rm02_numb < 5000 AND rm02_numb >= 4000 group by rm02_cust, rm02_site, rm02_serv)  Thu on Thu.RM02_CUST=cm05_cust and Thu.RM02_SITE=cm05_site and Thu.RM02_SERV=cm05_serv
				LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Friday from rm02 where rm02_numb < 6000 AND rm02_numb >= 5000 group by rm02_cust, rm02_site, rm02_serv)    Fri on Fri.RM02_CUST=cm05_cust and Fri.RM02_SITE=cm05_site and Fri.RM02_SERV=cm05_serv
				LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Saturday from rm02 where rm02_numb < 7000 AND rm02_numb >= 6000 group by rm02_cust, rm02_site, rm02_serv)  Sat on Sat.RM02_CUST=cm05_cust and Sat.RM02_SITE=cm05_site and Sat.RM02_SERV=cm05_serv
				LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Sunday from rm02 where rm02_numb < 8000 AND rm02_numb >= 7000 group by rm02_cust, rm02_site, rm02_serv)    Sun on Sun.RM02_CUST=cm05_cust and Sun.RM02_SITE=cm05_site and Sun.RM02_SERV=cm05_serv
				) AS CustomerTable";

                // A nonzero service narrows the result to one row. The suspend filter keeps rows
                // whose SUSPEND (CM05_EDTE) is null or still in the future, so a service ending
                // tomorrow is still listed.
                if (nServ != 0)
                {
                    SQL += " WHERE CUST = " + nCust + " AND SITE = " + nSite + " AND SERV = " + nServ + (!includeSuspendedServices ? " and (SUSPEND is null or SUSPEND > GETDATE())":"") +" ORDER BY CUST, SITE, SERV ";
                }
                else
                {
                    // With service 0, every service for the customer and site is returned, ordered
                    // by service number.
                    SQL += " WHERE CUST = " + nCust + " AND SITE = " + nSite + (!includeSuspendedServices ? " and (SUSPEND is null or SUSPEND > GETDATE())" : "") + " ORDER BY CUST, SITE, SERV ";
                }

                ServiceTable= db_Company.GetDataView( SQL, "cm05").Table;
            }

            return ServiceTable;
        }

       

        /// <summary>Get Extra Pickup Activity Rates for customer</summary>
        [WebMethod(Description = @" 
        <summary>
        Get Activity Rates for specified Customer Account (Does not include Historic or Future Rates)
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='customer'>Customer Number [int]</param>
        <param name='site'>Site Number [int]</param>
        <param name='service'>Service Number [int]</param>
        <param name='serviceDate'>Service Date [Date]</param>
        <returns>Returns Activity Rates for specified Customer Account (Does not include Historic or Future Rates)
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CM12_CODE</term><description>Activity Code [2 characters]</description></item>
        <item><term>CM12_DESC</term><description>Activity Description</description></item>
        <item><term>CM12_UNIT</term><description>Billing Unit</description></item>
        <item><term>CM19_RATE</term><description>Billing Rate</description></item>
        <item><term>CM12_ACTIVE</term><description>Active Flag</description></item>
        <item><term>CM12_STAGED</term><description>Staged Activity Flag</description></item>
        <item><term>DEFAULTUNIT_DESC</term><description>Unit Description</description></item>
        <item><term>DEFAULTUNIT_TYPE</term><description>0 for S V or P unit code, otherwise 1</description></item>
        </list></returns>")]
        public DataTable GetActivityRatesForExtraPickup(string sLoginComp, Int32 customer, Int32 site, Int32 service, DateTime serviceDate)
        {
            // Unlike the list-returning methods below, this one returns null rather than an empty
            // result when authorization fails.
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            // Selects the company database that the rate query below runs against.
            InitalizeCompDB(sLoginComp);

            // For each CM12 activity, ROW_NUMBER ranks the customer's cm19 rates by effective date
            // and keeps the newest one on or before serviceDate. For example, with rates effective
            // 10 and 40 days before and 5 days after, the 10-day rate wins. ISNULL falls back to
            // the CM12 unit and rate when the account has no such row. DEFAULTUNIT_TYPE is '0' for
            // units S, V and P and '1' otherwise. The SA01 and CM05 joins keep only activities
            // tied to this service's type, so an unknown service yields no rows.
            string SQLActivityRates = @"select activityRates.*,DEFAULTUNIT_DESC,DEFAULTUNIT_TYPE from
                (
	                SELECT CM12_CODE, CM12_DESC, ISNULL(CM19_UNIT,CM12_UNIT) as CM12_UNIT ,ISNULL(CM19_RATE,CM12_RATE) as CM19_RATE, CM12_ACTIVE,  CM12_STAGED FROM CM12

	                LEFT JOIN
	                (
		                SELECT CM19_ACTV, CM19_RATE, CM19_UNIT FROM
		                (
			                SELECT *,ROW_NUMBER() OVER (PARTITION BY CM19_CUST,CM19_SITE,CM19_SERV,CM19_ACTV ORDER BY CM19_EFFD DESC) as rank FROM cm19 WHERE  
                CM19_CUST = " + customer + @"
		                 AND CM19_SITE = " + site + @"
		                 AND CM19_SERV = " + service + @"
		                 AND CM19_EFFD <= '" + serviceDate.ToShortDateString() + @"' 
		                ) serviceRates where rank = 1
	                
	                ) serviceRate on CM19_ACTV = CM12_CODE
                ) activityRates
                LEFT OUTER JOIN 
                (
	                SELECT *, '0' DEFAULTUNIT_TYPE FROM MELTEREN_DATA.DBO.DEFAULTUNIT 
	                WHERE DEFAULTUNIT_CODE = 'S' OR DEFAULTUNIT_CODE = 'V' OR DEFAULTUNIT_CODE = 'P' 
	                UNION 
	                SELECT *, '1' DEFAULTUNIT_TYPE FROM MELTEREN_DATA.DBO.DEFAULTUNIT 
	                WHERE DEFAULTUNIT_CODE != 'S' AND DEFAULTUNIT_CODE != 'V' AND DEFAULTUNIT_CODE != 'P'
                ) DEFAULTUNIT ON DEFAULTUNIT_CODE=CM12_UNIT
                JOIN SA01 ON SA01_ACTIVITY = CM12_CODE
                JOIN CM05 ON CM05_TYPE = SA01_SERVICETYPE AND CM05_CUST = " + customer + @" AND CM05_SITE = " + site + @" AND CM05_SERV = " + service + @" ";

            // The table name passed to GetDataView is "cm19" even though the columns come from
            // several tables.
            return db_Company.GetDataView(SQLActivityRates, "cm19").Table;
        }


        /// <summary>
        /// A null serviceDate makes the cutoff GETDATE() on the database server. Otherwise the
        /// date's short string is embedded as a literal.
        /// </summary>
        DataTable GetCurrentActivityRates(string sLoginComp, int nCust, int nSite,int nServ, DateTime? serviceDate=null)
        {

            DataTable ActivityRateTable=null;


            /************************************************************************
                Name:
                    WS_Cust.GetCurrentActivityRates

                Description:
                    This method retrieves the activity rate records for a site.

                Parameters:
                    string  sLoginComp
                    int     nCust
                    int     nSite
                    int     nServ

                Returns:  table of activity rate records     

            ************************************************************************/


            if (IsAuthorized("~~"))
            {
                InitalizeCompDB(sLoginComp);

                // The inner join against MAX(CM19_EFFD) per activity keeps the latest rate row
                // effective by the cutoff. Two rows sharing that date both come back. Only
                // activities that have a cm19 row and CM12_STAGED = 0 appear, and unlike
                // GetActivityRatesForExtraPickup there is no fallback to the CM12 rate.
                // DEFAULTUNIT_TYPE uses the same S, V and P split.
                string SQL=@"
SELECT * FROM (
SELECT C.* FROM cm19 C 
INNER JOIN ( 
	SELECT CM19_CUST, CM19_SITE, CM19_SERV, CM19_ACTV, MAX( CM19_EFFD ) AS CM19_EFFD 
	FROM cm19 
	WHERE ( 
		 CM19_CUST = " + nCust + @"
		 AND CM19_SITE = " + nSite + @"
		 AND CM19_SERV = " + nServ + @"
		 AND CM19_EFFD <= " + (serviceDate==null?"GETDATE()":"'" + serviceDate.Value.ToShortDateString() + "'") + @" )
		 GROUP BY CM19_CUST, CM19_SITE, CM19_SERV, CM19_ACTV 
		 ) D 
	 ON ( C.CM19_CUST = D.CM19_CUST AND C.CM19_SITE = D.CM19_SITE AND C.CM19_SERV = D.CM19_SERV 
	 AND C.CM19_ACTV = D.CM19_ACTV  AND C.CM19_EFFD = D.CM19_EFFD  ) 
	 INNER JOIN CM12
	 ON D.CM19_ACTV = CM12_CODE
	AND CM12_STAGED = 0
	) CM19
LEFT OUTER JOIN cm12 ON CM12_CODE=CM19_ACTV
LEFT OUTER JOIN (
SELECT *, '0' DEFAULTUNIT_TYPE FROM MELTEREN_DATA.DBO.DEFAULTUNIT 
WHERE DEFAULTUNIT_CODE = 'S' OR DEFAULTUNIT_CODE = 'V' OR DEFAULTUNIT_CODE = 'P' 
UNION 
SELECT *, '1' DEFAULTUNIT_TYPE FROM MELTEREN_DATA.DBO.DEFAULTUNIT 
WHERE DEFAULTUNIT_CODE != 'S' AND DEFAULTUNIT_CODE != 'V' AND DEFAULTUNIT_CODE != 'P'
) DEFAULTUNIT ON DEFAULTUNIT_CODE=CM19_UNIT
ORDER BY CM19_ACTV, CM19_EFFD DESC 
	 

";

                // Rows arrive ordered by activity code, with the newest effective date first
                // within each code.
                ActivityRateTable= db_Company.GetDataView( SQL, "cm19").Table;
            }

            return ActivityRateTable;
        }

        /// <summary>
        /// Gets a list of users that can login to the CRIssueAssist application.
        /// </summary>
        [WebMethod(Description = @"
        <summary>Gets a list of users that can login to the CRIssueAssist application.</summary>
        <param name='companyCode'>company code</param>
        <returns>a list of users</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public List<LoginUser> GetUsers(string companyCode)
        {
            var ret = new List<LoginUser>();
            // Authorization here is checked against the caller's company code rather than a fixed
            // value, and InitalizeCompDB is not called because the query goes to db_Data.
            if (IsAuthorized(companyCode))
            {
                try
                {
                    // A null companyCode becomes an empty string, and single quotes are doubled
                    // before it is embedded. loginuser is 1 only when the user's profile has a
                    // pgmacc row for the menu id in the subquery and the code is neither
                    // MELTEREN_USER nor WEB_USER. Those two codes are always inactive; every other
                    // user is active when USER_DISABLED is 0. Email is returned only when it is
                    // non-empty and user_mailuser is 1. Every column is wrapped in isnull or a
                    // case expression, so ToString never sees DBNull here.
                    var dvUsers = db_Data.GetDataView(@"
                        select isnull(user_code,'') as user_code, 
                            isnull(user_fname,'') as user_fname,
                            isnull(user_lname,'') as user_lname,
                            isnull(USER_PASS,'') as user_pass, 
                            case when pgmacc_menuid is not null and user_code not in ('MELTEREN_USER','WEB_USER') then 1 else 0 end as loginuser,
	                        case when user_code in ('MELTEREN_USER', 'WEB_USER') then 0 else ~USER_DISABLED end as user_active,
                            case when isnull(user_email,'') <> '' and user_mailuser = 1 then user_email else '' end as user_email
                        from [user]
                        left outer join usercomp on usercomp_user=[user].USER_CODE
                        left outer join (select * from pgmacc where pgmacc_menuid=110600)pgmacc on pgmacc_profile=USERCOMP_PROFILE
                        where usercomp_company='" + (companyCode ?? "").Replace("'", "''") + @"'", "USER");

                    if (dvUsers != null)
                    {
                        foreach (DataRowView rw in dvUsers)
                        {
                            var user = new LoginUser();
                            user.code = rw["user_code"].ToString();
                            user.firstName = rw["user_fname"].ToString();
                            user.lastName = rw["user_lname"].ToString();
                            user.password = rw["user_pass"].ToString();
                            // user_active and loginuser come back as 0 or 1, and Convert.ToBoolean
                            // turns them into false or true.
                            user.active = Convert.ToBoolean(rw["user_active"]);
                            user.loginUser = Convert.ToBoolean(rw["loginuser"]);
                            user.email = rw["user_email"].ToString();
                            ret.Add(user);
                        }
                    }
                }
                catch (Exception e)
                {
                    // On a failure, users already added stay in the list that is returned. The
                    // company code is logged with the exception text.
                    var ht = new System.Collections.Hashtable();
                    ht.Add("companyCode", companyCode);
                    Log(e.ToString(), "GetUsers", ht);
                }
            }
            else
                Log("Invalid Authorization key or no company code.", "GetUsers", null);

            return ret;
        }

        /// <summary>
        /// Gets a list of mail groups.
        /// </summary>
        [WebMethod(Description = @"
        <summary>Gets a list of mail groups</summary>
        <returns>a list of mail groups</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public List<MailGroup> GetMailGroups()
        {
            var ret = new List<MailGroup>();
            if (IsAuthorized("~~"))
            {
                try
                {
                    // A null or empty view leaves the list empty.
                    var dvMailGroups = db_Data.GetDataView(@"SELECT MAILGROUPS_ID,MAILGROUPS_NAME FROM MAILGROUPS", "MAILGROUPS");
                    
                    if (dvMailGroups != null && dvMailGroups.Count > 0)
                    {
                        foreach (DataRowView rw in dvMailGroups)
                        {
                            var mailGroup = new MailGroup();
                            // A null MAILGROUPS_ID makes Convert.ToInt32 throw. The catch below
                            // then logs it, and the method returns whatever groups were read
                            // before that row.
                            mailGroup.id = Convert.ToInt32(rw["MAILGROUPS_ID"]);
                            mailGroup.name = rw["MAILGROUPS_NAME"].ToString();
                            ret.Add(mailGroup);
                        }
                    }
                }
                catch (Exception e)
                {
                    // No context table is passed here, unlike GetUsers, because this method takes
                    // no parameters.
                    Log(e.ToString(), "GetMailGroups", null);
                }
            }
            else
                Log("Invalid Authorization key or no company code.", "GetMailGroups", null);

            return ret;
        }
    }
}
