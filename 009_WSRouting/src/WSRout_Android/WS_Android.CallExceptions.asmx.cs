/*
 * Builds the list of exception calls for one truck, route and day and returns it to the Android
 * client. After the company check, it steps the requested date back to the weekday encoded in the
 * route's first digit. It then reads the company's parsed-address flag and runs one UNION query
 * that combines two kinds of rows: rm03c rows for the truck, and rm03 rows whose quantity is
 * negative, which carry exception 7. A second query loads the container units currently assigned
 * to rm03 calls on that date and route. Each call row becomes a Call that gets the containers with
 * the same Logid. Every path returns a CallReturn, which is empty when authorization fails or when
 * any step throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using TxObjects;
using TxReport;
using MelveZo;
using TxWebService.TxWebBase;
using WSRouting.WSRout_Android;

namespace WSRouting.WSRout_Android {
    public partial class WS_Android : TxWebBase
    {
        #region web methods
                
        #region WS_GETCALLEXCEPTIONSONROUTE(string date, string truck, string route, string companyCode)
        /// <summary>
        /// Returns a list of calls on the route with exceptions (call statuses - this week, not this week, cancelled, etc)
        /// </summary>
        /// <param name="date">yyyy-mm-dd</param>
        /// <param name="truck">truck number</param>
        /// <param name="route">route number</param>
        /// <param name="companyCode">company code</param>
        /// <returns>list of exception calls</returns>
        [WebMethod(Description = @"
        <summary>Gets a list of call exceptions (not this week, cancelled, etc) for the given route and date</summary>
        <param name='date'>Route Date [yyyy-MM-dd]</param>
        <param name='truck'>Truck number</param>
        <param name='route'>Route number</param>
        <param name='companyCode'>Company code</param>
        <returns>An object[CallReturn] that includes the list of call exceptions requested at a max of 'record chunk size' defined in the config file.</returns>", MessageName = "WS_GETCALLEXCEPTIONSONROUTE")]
        [System.Web.Services.Protocols.SoapHeader("token")]
        public CallReturn WS_GETCALLEXCEPTIONSONROUTE(string date, string truck, string route, string companyCode)
        {
            // Created before the authorization check so that every branch below, whether it
            // succeeds, fails authorization or throws, fills and returns this same object.
            CallReturn ret = new CallReturn();

            // A failed company check skips all database work and goes to the else branch, which
            // logs the attempt and returns an empty call list with zero counts.
            if (IsAuthorized(companyCode))
            {
                // Dots are stripped before parsing, while a date in the documented yyyy-MM-dd form
                // passes through unchanged. This line runs outside the try, so a null date throws
                // here without reaching the catch below, and the catch logs the stripped value
                // rather than the caller's original.
                date = date.Replace(".", "");

                // Everything from here on, including route parsing, both queries and the row
                // conversions, falls into the single catch below, which turns any failure into an
                // empty result.
                try
                {
                    // Runs before any db_Company query below, because both the call query and the
                    // container query are sent through db_Company.
                    InitalizeCompDB(companyCode);

                    // The route's first character is read as a weekday on a Monday = 1 to Sunday =
                    // 7 scale. For example, route "3105" gives 3, which is Wednesday. An empty
                    // route throws from Substring, and a non-digit first character throws from
                    // Convert. Both errors land in the catch.
                    int dayOfWeek = Convert.ToInt32(route.Substring(0, 1));
                    // DayOfWeek numbers run from Sunday as 0 to Saturday as 6. Sunday is moved
                    // to 7 below to match the route digit's scale.
                    int currViewDayOfWeek = Convert.ToInt32(Convert.ToDateTime(date).DayOfWeek);

                    if (currViewDayOfWeek == 0)
                        currViewDayOfWeek = 7;
                    // routeDate starts at the requested date. It stays there when the weekday
                    // already matches, and also when the route digit is later in the week than the
                    // requested day, because the loop below only walks backward.
                    DateTime routeDate = Convert.ToDateTime(date);
                    // Walks back one day at a time until the weekday is no longer after the
                    // route's day. For example, a Friday (5) with route digit 3 steps to Thursday
                    // (4) and then Wednesday (3), and stops. The query then uses the Wednesday of
                    // that week, not the Friday that was asked for.
                    if (currViewDayOfWeek != dayOfWeek)
                        while (currViewDayOfWeek > dayOfWeek)
                        {
                            routeDate = routeDate.AddDays(-1);
                            // Re-reads the weekday from the new date on each pass.
                            // Convert.ToDateTime on a DateTime hands it straight back. For route
                            // digits 1 to 7 the walk stops by Monday, so the raw 0 that DayOfWeek
                            // gives for Sunday never occurs inside the loop.
                            currViewDayOfWeek = Convert.ToInt32(Convert.ToDateTime(routeDate).DayOfWeek);
                        }

                    // The company's parsed-address setting is read with the logged-in company
                    // code, with single quotes doubled to keep the literal intact. The value is
                    // embedded as @parsed and chooses between the structured street fields and the
                    // free-text add2 line in every address column of the query.
                    int SY03_PARSED = Convert.ToInt32(db_Data.ExecuteScalar("SELECT SY03_PARSED FROM SY03 WHERE SY03_CODE='" + MelveZo.User.strLoggedInCompanyCode.Replace("'", "''") + "'"));
                    // The query is two SELECTs joined by UNION and ordered by SEQUENCE. Both
                    // halves must keep the same column count, order and compatible types. The
                    // rm03c half takes rows for the date, route and truck, with LOGID set to the
                    // call id negated (call 42 becomes -42) and the exception taken from
                    // rm03c_exc. The rm03 half takes rows with rm03_qty < 0 and fixes exception at
                    // 7. UNION also drops any row that is identical in every column across the two
                    // halves.
                    string sql = @"
                            declare @date smalldatetime set @date ='" + routeDate.ToString("yyyyMMdd HH':'mm':'ss") + @"'
                            declare @route int set @route = " + Convert.ToInt32(route) + @"
                            declare @truck int set @truck = " + Convert.ToInt32(truck) + @"
                            declare @custName bit
                            declare @parsed int set @parsed=" + SY03_PARSED + @"

                            select @custName = cast(an01_value as bit) from an01 where an01_key='" + TxObjects.TxAndroid.GetSettingKeyName(TxAndroid.AndroidSettingKeys.ShowCustomerName).Replace("'", "''") + @"'

                            select dbo.fn_CreateContainerCSV(cm05_cust,cm05_site,cm05_serv) as CONTAINERS,
                                rm03c_callid * -1 as LOGID, '' as [ACTION], rm03c_cust as CUSTOMER, rm03c_site as [SITE], rm03c_serv as [SERVICE],
                                rm03c_sequ as SEQUENCE,
                                cm04_name as SITE_NAME, 
                                case when @custName = 1 then cm03_name else '' end as CUST_NAME,
	                            
                                CASE WHEN LEN(LTRIM(CM04_ROAD))> 0 and @parsed=1 THEN 
	                                ISNULL(rtrim(ltrim(replace(replace(replace( rtrim(ISNULL(ISNULL(CM04.CM04_UNIT + '-','') + convert(char(10),cm04.CM04_ANUM),'')) + ' ' + ISNULL(cm04.CM04_SPFX,'') + ' ' + ISNULL(cm04.CM04_ROAD,'') + ' ' + ISNULL(cm04.CM04_NESW,''),' ',char(17)+char(18)),char(18)+char(17),''),char(17)+char(18),' '))), N'') + ' ' +
                                        isnull(cm04.cm04_add2,N'') + ' ' + isnull(cm04.cm04_add3,N'') + ' ' + isnull(cm04.cm04_add4,N'') + ' ' + isnull(cm04.cm04_add5,N'')
                                ELSE 
	                                ISNULL(rtrim(ltrim(replace(replace(replace(cm04.cm04_add2,' ',char(17)+char(18)),char(18)+char(17),''),char(17)+char(18),' '))), N'') + ' ' +
                                        isnull(cm04.cm04_add3,N'') + ' ' + isnull(cm04.cm04_add4,N'') + ' ' + isnull(cm04.cm04_add5,N'')
                                END as [ADDRESS], 

	                            CASE WHEN LEN(LTRIM(CM04_ROAD))> 0 and @parsed = 1 THEN 
	                                ISNULL(rtrim(ltrim(replace(replace(replace( rtrim(ISNULL(convert(char(10),cm04.CM04_ANUM),'')) + ' ' + ISNULL(cm04.CM04_ROAD,''),' ',char(17)+char(18)),char(18)+char(17),''),char(17)+char(18),' '))), N'')
                                ELSE 
	                                ISNULL(rtrim(ltrim(replace(replace(replace(cm04.cm04_add2,' ',char(17)+char(18)),char(18)+char(17),''),char(17)+char(18),' '))), N'')
                                END as [SECTIONADDRESS],
                                case when @parsed = 1 then ISNULL(rtrim(ltrim(replace(replace(replace( rtrim(ISNULL(ISNULL(CM04.CM04_UNIT + '-','') + convert(char(10),cm04.CM04_ANUM),'')) + ' ' + ISNULL(cm04.CM04_SPFX,'') + ' ' + ISNULL(cm04.CM04_ROAD,'') + ' ' + ISNULL(cm04.CM04_NESW,''),' ',char(17)+char(18)),char(18)+char(17),''),char(17)+char(18),' '))), N'') else '' end as [PARSEDADDRESS],
                                ISNULL(CM04.CM04_ADD2, N'') AS [ADDRESS2],
                                ISNULL(cm04.CM04_ADD3, N'') as [ADDRESS3],  
                                ISNULL(cm04.CM04_ADD4, N'') AS [ADDRESS4],  
                                ISNULL(cm04.CM04_ADD5, N'') AS [ADDRESS5],

                                cast(rtrim(isnull(cm04_city,'')) as nvarchar(100)) as CITY, cast(isnull(cm04_stat,'') as nvarchar(40)) as [STATE], 
                                cast(isnull(cm04_pzip,'') as varchar(20)) as ZIP, cast('' as nvarchar(20)) as NEXT_SERVICE, isnull(MON,0) as MON, 
                                isnull(TUES,0) as TUES, isnull(WED,0) as WED, isnull(THURS,0) as THURS, isnull(FRI,0) as FRI, isnull(SAT,0) as SAT, isnull(SUN,0) as SUN,
	                            --case when isnull(isnull(primaryContactSite.contactName,anyContactSite.contactName),'') = '' then
	                            --	cast(isnull(ISNULL(primaryContactCust.contactName,anyContactCust.contactName),'') as nvarchar(100))
	                            --else
	                            --	cast(isnull(isnull(primaryContactSite.contactName,anyContactSite.contactName),'') as nvarchar(100))
	                            --end as CONTACT_NAME,
	                            isnull(isnull(primaryContactSite.contactName,primaryContactCust.contactName),'') as CONTACT_NAME,
	                            isnull(isnull(primaryContactSite.cc01_phone,primaryContactCust.cc01_phone),'') as CONTACT_PHONE,
	                            --cast(isnull((case when isnull(isnull(primaryContactSite.contactName,anyContactSite.contactName),'') = '' then
	                            --	case when isnull(primaryContactCust.contactName, '') = '' then
	                            --		isnull(anyContactCust.cc01_phone,'')
	                            --	else
	                            --		isnull(primaryContactCust.cc01_phone,'')
	                            --	end
	                            --else
	                            --	case when isnull(primaryContactSite.contactName,'') = '' then
	                            --		isnull(anyContactSite.cc01_phone,'')
	                            --	else
	                            --		isnull(primaryContactSite.cc01_phone,'')
	                            --	end
	                            --end),'') as nvarchar(50)) as CONTACT_PHONE,
                                RM03c_ACTV as ACTIVITY, RM03c_QTY as LIFTS, CD05_CODE as SERVICE_CODE, CD05_DESC as SERVICE_DESC, '' as WORK_ORDER_NO, 
                                '' as WORK_ORDER, '' as REFERENCE,
		                        case when cm04_stim is not null or cm04_etim is not null then 	
		                            -- cm04_times
			                        case when cm04_stim is null and cm04_etim is not null then
				                        'before ' + CONVERT(VARCHAR(11), STUFF(RIGHT(CONVERT(VARCHAR,cm04_etim,100 ) ,7),6, 0, ' ')) + CHAR(13)+CHAR(10)
			                        else
				                        case when cm04_stim is not null and cm04_etim is null then
					                        'after ' + CONVERT(VARCHAR(11), STUFF(RIGHT(CONVERT(VARCHAR,cm04_stim,100 ) ,7),6, 0, ' ')) + CHAR(13)+CHAR(10)
				                        else
					                        case when cm04_stim is not null and cm04_etim is not null then
						                        'between ' + CONVERT(VARCHAR(11), STUFF(RIGHT(CONVERT(VARCHAR,cm04_stim,100 ) ,7),6, 0, ' ')) + ' and ' + CONVERT(VARCHAR(11), STUFF(RIGHT(CONVERT(VARCHAR,cm04_etim,100 ) ,7),6, 0, ' ')) + CHAR(13)+CHAR(10)
					                        else
						                        ''
					                        end
				                        end
			                        end
		                        else
			                        ''
		                        end +
                                cast(case when CM04_PRT1=1 then ISNULL(cm04_not1,'') else '' end as nvarchar(500)) as SITE_NOTE1, 
                                cast(case when CM04_PRT2=1 then ISNULL(cm04_not2,'') else '' end as nvarchar(500)) as SITE_NOTE2,
                                cast(case when CM05_PRT1=1 then ISNULL(cm05_not1,'') else '' end as nvarchar(500)) as SERVICE_NOTE1, 
                                cast(case when CM05_PRT2=1 then ISNULL(cm05_not2,'') else '' end as nvarchar(500)) as SERVICE_NOTE2,
                                cast (case when @date between isnull(cm05_drivernotestart,@date) and isnull(cm05_drivernoteexpires,@date) then isnull(cm05_drivernote,'') else '' end as nvarchar(200)) as DRIVER_NOTE,
                                RM03c_ROUT as [ROUTE], 
                                CAST(DATEPART(yyyy,rm03c_date) as varchar(4)) + '-' + right('00' + CAST(DATEPART(mm,rm03c_date) as varchar(2)),2) + '-' + right('00' + CAST(DATEPART(dd,rm03c_date) as varchar(2)),2) as DATE,
                                isnull(CM04_LATT,0.000000) as [SITE_LAT], isnull(cm04_long,0.000000) as [SITE_LONG], isnull(CM04_LATT,0.000000) as [BIN_LAT], 
                                isnull(CM04_LONG,0.000000) as [BIN_LONG], -1 as [STATUS], 
                                cast(CM05_W_O as integer) as [SIGNATURE_REQUIRED],
                                dbo.fn_ConvertUOM(CM05_SIZE,CM05_UOM,TR01_CAPUOM) * case when CM05_COMP = 1 then 1 else 1.00 / CD05_CPCTRATIO end AS [SERVICE_SIZE],
                                cast(cm05_size as nvarchar(10)) + ' ' + CM05_UOM + case when cm05_comp = 1 then ' (C)' else '' end  as [SIZE_DISPLAY],
                                
                                0 as callStatus, 
                                
                                rm03c_exc as exception, cm04_leed
                                ,isnull(case when cm05_matl is null then case when cd05_matl is null then case when lm05_rm01.lm05_matl is null then null else RM01_MATL end else 
	                                case when lm05_cd05.lm05_matl is null then null else cd05_matl end end else 
	                                case when lm05_cm05.lm05_matl is null then null else cm05_matl end end,'') as matl,
                                cm05_size as ORIGINAL_SIZE, isnull(cm05_cown,0) as CUST_OWN, isnull(im09Cust.custImageCount,0) + isnull(im09Site.siteImageCount,0) as ImageCount,
                                cast(case when CD16I_TYPE is null then 0 else 1 end as bit) as GenericInventory, cast(0 as bit) as Redo,
                                '' as RedoReason
                            from rm03c
                            left outer join cm03 on cm03_cust=rm03c_cust
                            left outer join cm04 on CM04_CUST=RM03c_CUST and CM04_SITE=RM03c_SITE
                            left outer join cm05 on CM05_CUST=RM03c_CUST and CM05_SITE=RM03c_SITE and CM05_SERV=RM03c_SERV
                            left outer join (	select rm02_cust, rm02_site, rm02_serv,sum(Mon) as MON, sum(Tue) as TUES, sum(Wed) as WED, sum(Thu) as THURS, sum(Fri) as FRI, sum(Sat) as SAT, sum(Sun) as SUN 
                                                from (	select distinct rm02_cust, rm02_site,rm02_serv,
                                                        case when rm02_numb/1000 = 1 then 1 else 0 end as Mon, case when rm02_numb/1000 = 2 then 1 else 0 end as Tue,
                                                        case when rm02_numb/1000 = 3 then 1 else 0 end as Wed, case when rm02_numb/1000 = 4 then 1 else 0 end as Thu,
                                                        case when rm02_numb/1000 = 5 then 1 else 0 end as Fri, case when rm02_numb/1000 = 6 then 1 else 0 end as Sat,
                                                        case when rm02_numb/1000 = 7 then 1 else 0 end as Sun
                                                    from rm02)x
                                                group by rm02_cust,rm02_site,rm02_serv)schedule on schedule.RM02_CUST=RM03c_CUST and schedule.RM02_SITE=RM03c_SITE and schedule.RM02_SERV=RM03c_SERV
                             left outer join (select isnull(cc01_lname,'') + case when isnull(cc01_fname,'') <> '' and isnull(cc01_lname,'') <> '' then ', ' else '' end + isnull(cc01_fname,'') as contactName, 
	                                            case when isnull(CC01_MOBILE,'') = '' then
														case when isnull(cc01_phon,'') = '' then '' else isnull(rtrim('(' + SUBSTRING(cast(cc01_phon as nvarchar), 1, 3) + ') ' + SUBSTRING(CAST(cc01_phon as nvarchar),4,3) + '-' + SUBSTRING(CAST(cc01_phon as nvarchar),7,4) + ' ' +  case when isnull(cc01_pext,'') = '' then '' else 'ext ' + cast(cc01_pext as nvarchar) end ),'') end 
														else
															case when isnull(cc01_mobile,'') = '' then '' else isnull(rtrim('(' + SUBSTRING(cast(cc01_mobile as nvarchar), 1, 3) + ') ' + SUBSTRING(CAST(cc01_mobile as nvarchar),4,3) + '-' + SUBSTRING(CAST(cc01_mobile as nvarchar),7,4)),'') end 
														end as cc01_phone,
	                                            CC01_NUM from cc01
                                            )primaryContactCust on primaryContactCust.CC01_NUM=CM03_CONT
                            left outer join (select isnull(cc01_lname,'') + case when isnull(cc01_fname,'') <> '' and isnull(cc01_lname,'') <> '' then ', ' else '' end + isnull(cc01_fname,'') as contactName, 
	                                            case when isnull(CC01_MOBILE,'') = '' then
														case when isnull(cc01_phon,'') = '' then '' else isnull(rtrim('(' + SUBSTRING(cast(cc01_phon as nvarchar), 1, 3) + ') ' + SUBSTRING(CAST(cc01_phon as nvarchar),4,3) + '-' + SUBSTRING(CAST(cc01_phon as nvarchar),7,4) + ' ' +  case when isnull(cc01_pext,'') = '' then '' else 'ext ' + cast(cc01_pext as nvarchar) end ),'') end 
														else
															case when isnull(cc01_mobile,'') = '' then '' else isnull(rtrim('(' + SUBSTRING(cast(cc01_mobile as nvarchar), 1, 3) + ') ' + SUBSTRING(CAST(cc01_mobile as nvarchar),4,3) + '-' + SUBSTRING(CAST(cc01_mobile as nvarchar),7,4)),'') end 
														end as cc01_phone,
	                                            CC01_NUM from cc01
                                            )primaryContactSite on primaryContactSite.CC01_NUM=CM04_CONT
                            --left outer join (	select isnull(cc01_lname,'') + case when isnull(cc01_fname,'') <> '' and isnull(cc01_lname,'') <> '' then ', ' else '' end + isnull(cc01_fname,'') as contactName, 
                            --                    case when isnull(CC01_MOBILE,'') = '' then
							--						case when isnull(cc01_phon,'') = '' then '' else isnull(rtrim('(' + SUBSTRING(cast(cc01_phon as nvarchar), 1, 3) + ') ' + SUBSTRING(CAST(cc01_phon as nvarchar),4,3) + '-' + SUBSTRING(CAST(cc01_phon as nvarchar),7,4) + ' ' +  case when isnull(cc01_pext,'') = '' then '' else 'ext ' + cast(cc01_pext as nvarchar) end ),'') end 
							--						else
							--							case when isnull(cc01_mobile,'') = '' then '' else isnull(rtrim('(' + SUBSTRING(cast(cc01_mobile as nvarchar), 1, 3) + ') ' + SUBSTRING(CAST(cc01_mobile as nvarchar),4,3) + '-' + SUBSTRING(CAST(cc01_mobile as nvarchar),7,4)),'') end 
							--						end as cc01_phone,cc01.CC01_CUST,CC01_SITE,CC01_NUM
		                    --                    from cc01 
		                    --                    left outer join(select cc01_cust, min(cc01_num) as first_id from cc01 where cc01_site is null group by CC01_CUST)min_cc01 on min_cc01.first_id=cc01.CC01_NUM
		                    --                    where CC01_SITE is null and min_cc01.first_id is not null
                            --                )anyContactCust on rm03c_cust = anyContactCust.CC01_CUST
                            --left outer join (	select isnull(cc01_lname,'') + case when isnull(cc01_fname,'') <> '' and isnull(cc01_lname,'') <> '' then ', ' else '' end + isnull(cc01_fname,'') as contactName, 
							--						case when isnull(CC01_MOBILE,'') = '' then
							--							case when isnull(cc01_phon,'') = '' then '' else isnull(rtrim('(' + SUBSTRING(cast(cc01_phon as nvarchar), 1, 3) + ') ' + SUBSTRING(CAST(cc01_phon as nvarchar),4,3) + '-' + SUBSTRING(CAST(cc01_phon as nvarchar),7,4) + ' ' +  case when isnull(cc01_pext,'') = '' then '' else 'ext ' + cast(cc01_pext as nvarchar) end ),'') end 
							--						else
							--							case when isnull(cc01_mobile,'') = '' then '' else isnull(rtrim('(' + SUBSTRING(cast(cc01_mobile as nvarchar), 1, 3) + ') ' + SUBSTRING(CAST(cc01_mobile as nvarchar),4,3) + '-' + SUBSTRING(CAST(cc01_mobile as nvarchar),7,4)),'') end 
							--						end as cc01_phone,cc01.CC01_CUST,cc01.CC01_SITE,CC01_NUM
					        --                    from cc01 
					        --                    left outer join(select cc01_cust, cc01_site, min(cc01_num) as first_id from cc01 group by CC01_CUST,cc01_site)min_cc01 on min_cc01.first_id=cc01.CC01_NUM
					        --                    where min_cc01.first_id is not null
				            --                )anyContactSite on rm03c_cust = anyContactSite.CC01_CUST and rm03c_site=anyContactSite.CC01_SITE
                            left outer join cd05 on CM05_TYPE=CD05_CODE
                            left outer join rm01 on RM01_NUMB=RM03c_ROUT
                            LEFT OUTER JOIN TR01 ON TR01_NUMB=@truck
                            left outer join cd14 on RM01_TYPE=CD14_CODE
                            left outer join MELTEREN_DATA.dbo.ROUTESHEETS on CD14_ROUTESHEETID=ROUTESHEETS_ID
                            left outer join (select distinct lm05_matl from lm05 inner join lm01 on lm05_dste=LM01_DSTE where lm05_active=1 and LM01_ACTIVE=1 and LM01_OBWEIGHT=1)lm05_cm05 on lm05_cm05.LM05_MATL=CM05_MATL
                            left outer join (select distinct lm05_matl from lm05 inner join lm01 on lm05_dste=LM01_DSTE where lm05_active=1 and LM01_ACTIVE=1 and LM01_OBWEIGHT=1)lm05_rm01 on lm05_rm01.LM05_MATL=RM01_MATL
                            left outer join (select distinct lm05_matl from lm05 inner join lm01 on lm05_dste=LM01_DSTE where lm05_active=1 and LM01_ACTIVE=1 and LM01_OBWEIGHT=1)lm05_cd05 on lm05_cd05.LM05_MATL=CD05_MATL
                            left outer join (select im09_cust, count(*) as custImageCount from im09 where im09_site is null and im09_tablet=1 group by im09_cust)im09Cust on im09Cust.im09_cust=rm03c_cust
                            left outer join (select im09_cust,im09_site, count(*) as siteImageCount from im09 where im09_site is not null and im09_tablet=1 group by im09_cust,im09_site)im09Site on im09Site.im09_cust=rm03c_cust and im09Site.im09_site=rm03c_site
                            left outer join rm00b on RM00B_SERV=CM05_TYPE
                            left outer join (select * from cd16i where cd16i_generic=1)cd16i on cd16i_type=RM00B_CONT and cd16i_size=cm05_size and CD16i_UOM = CM05_UOM
                            where rm03c_DATE=@date and rm03c_ROUT=@route and tr01_numb=@truck
                            union
                            select dbo.fn_CreateContainerCSV(cm05_cust,cm05_site,cm05_serv) as CONTAINERS,
                                rm03_logid as LOGID, '' as [ACTION], rm03_cust as CUSTOMER, rm03_site as [SITE], rm03_serv as [SERVICE],
                                rm03_sequ as SEQUENCE,cm04_name as SITE_NAME, 
                                case when @custName = 1 then cm03_name else '' end as CUST_NAME,
	                                                            CASE WHEN LEN(LTRIM(CM04_ROAD))> 0 and @parsed=1 THEN 
	                                ISNULL(rtrim(ltrim(replace(replace(replace( rtrim(ISNULL(ISNULL(CM04.CM04_UNIT + '-','') + convert(char(10),cm04.CM04_ANUM),'')) + ' ' + ISNULL(cm04.CM04_SPFX,'') + ' ' + ISNULL(cm04.CM04_ROAD,'') + ' ' + ISNULL(cm04.CM04_NESW,''),' ',char(17)+char(18)),char(18)+char(17),''),char(17)+char(18),' '))), N'') + ' ' +
                                        isnull(cm04.cm04_add2,N'') + ' ' + isnull(cm04.cm04_add3,N'') + ' ' + isnull(cm04.cm04_add4,N'') + ' ' + isnull(cm04.cm04_add5,N'')
                                ELSE 
	                                ISNULL(rtrim(ltrim(replace(replace(replace(cm04.cm04_add2,' ',char(17)+char(18)),char(18)+char(17),''),char(17)+char(18),' '))), N'') + ' ' +
                                        isnull(cm04.cm04_add3,N'') + ' ' + isnull(cm04.cm04_add4,N'') + ' ' + isnull(cm04.cm04_add5,N'')
                                END as [ADDRESS], 

	                            CASE WHEN LEN(LTRIM(CM04_ROAD))> 0 and @parsed = 1 THEN 
	                                ISNULL(rtrim(ltrim(replace(replace(replace( rtrim(ISNULL(convert(char(10),cm04.CM04_ANUM),'')) + ' ' + ISNULL(cm04.CM04_ROAD,''),' ',char(17)+char(18)),char(18)+char(17),''),char(17)+char(18),' '))), N'')
                                ELSE 
	                                ISNULL(rtrim(ltrim(replace(replace(replace(cm04.cm04_add2,' ',char(17)+char(18)),char(18)+char(17),''),char(17)+char(18),' '))), N'')
                                END as [SECTIONADDRESS],
                                case when @parsed = 1 then ISNULL(rtrim(ltrim(replace(replace(replace( rtrim(ISNULL(ISNULL(CM04.CM04_UNIT + '-','') + convert(char(10),cm04.CM04_ANUM),'')) + ' ' + ISNULL(cm04.CM04_SPFX,'') + ' ' + ISNULL(cm04.CM04_ROAD,'') + ' ' + ISNULL(cm04.CM04_NESW,''),' ',char(17)+char(18)),char(18)+char(17),''),char(17)+char(18),' '))), N'') else '' end as [PARSEDADDRESS],
                                ISNULL(CM04.CM04_ADD2, N'') AS [ADDRESS2],
                                ISNULL(cm04.CM04_ADD3, N'') as [ADDRESS3],  
                                ISNULL(cm04.CM04_ADD4, N'') AS [ADDRESS4],  
                                ISNULL(cm04.CM04_ADD5, N'') AS [ADDRESS5],
                                cast(rtrim(isnull(cm04_city,'')) as nvarchar(100)) as CITY, cast(isnull(cm04_stat,'') as nvarchar(40)) as [STATE], 
                                cast(isnull(cm04_pzip,'') as varchar(20)) as ZIP, cast('' as nvarchar(20)) as NEXT_SERVICE, isnull(MON,0) as MON, 
                                isnull(TUES,0) as TUES, isnull(WED,0) as WED, isnull(THURS,0) as THURS, isnull(FRI,0) as FRI, isnull(SAT,0) as SAT, isnull(SUN,0) as SUN,
                                --case when isnull(isnull(primaryContactSite.contactName,anyContactSite.contactName),'') = '' then
	                            --	cast(isnull(ISNULL(primaryContactCust.contactName,anyContactCust.contactName),'') as nvarchar(100))
	                            --else
	                            --	cast(isnull(isnull(primaryContactSite.contactName,anyContactSite.contactName),'') as nvarchar(100))
	                            --end as CONTACT_NAME,
	                            isnull(isnull(primaryContactSite.contactName,primaryContactCust.contactName),'') as CONTACT_NAME,
	                            isnull(isnull(primaryContactSite.cc01_phone,primaryContactCust.cc01_phone),'') as CONTACT_PHONE,
	                            --cast(isnull((case when isnull(isnull(primaryContactSite.contactName,anyContactSite.contactName),'') = '' then
	                            --	case when isnull(primaryContactCust.contactName, '') = '' then
	                            --		isnull(anyContactCust.cc01_phone,'')
	                            --	else
	                            --		isnull(primaryContactCust.cc01_phone,'')
	                            --	end
	                            --else
	                            --	case when isnull(primaryContactSite.contactName,'') = '' then
	                            --		isnull(anyContactSite.cc01_phone,'')
	                            --	else
	                            --		isnull(primaryContactSite.cc01_phone,'')
	                            --	end
	                            --end),'') as nvarchar(50)) as CONTACT_PHONE,
                                RM03_ACTV as ACTIVITY, RM03_QTY as LIFTS, CD05_CODE as SERVICE_CODE, CD05_DESC as SERVICE_DESC, isnull(RM03_WONU,'') as WORK_ORDER_NO, 
                                cast(isnull(RM03_DATA,'') as nvarchar(500)) as WORK_ORDER, cast(isnull(RM03_REFN,'') as nvarchar(500)) as REFERENCE,
                                case when (rm03.RM03_TIME <> rm03_date or rm03.RM03_TIM2 <> rm03_date) and rm03_time <> RM03_TIM2 then 
		                            -- rm03 times
		                            case when rm03_time = rm03_date and rm03_tim2 <> rm03_date then 
			                            'before ' + CONVERT(VARCHAR(11), STUFF(RIGHT(CONVERT(VARCHAR,rm03_tim2,100 ) ,7),6, 0, ' ')) + CHAR(13)+CHAR(10)
		                            else
			                            case when rm03_time <> rm03_date and rm03_tim2 = RM03_DATE then
				                            'after ' + CONVERT(VARCHAR(11), STUFF(RIGHT(CONVERT(VARCHAR,rm03_time,100 ) ,7),6, 0, ' ')) + CHAR(13)+CHAR(10)
			                            else
				                            case when rm03_time <> rm03_date and rm03_tim2 <> rm03_date then
					                            'between ' + CONVERT(VARCHAR(11), STUFF(RIGHT(CONVERT(VARCHAR,rm03_time,100 ) ,7),6, 0, ' ')) + ' and ' + CONVERT(VARCHAR(11), STUFF(RIGHT(CONVERT(VARCHAR,rm03_tim2,100 ) ,7),6, 0, ' ')) + CHAR(13)+CHAR(10)
				                            else
					                            ''
				                            end
			                            end
		                            end
	                            else 
		                            case when cm04_stim is not null or cm04_etim is not null then 	
		                             -- cm04_times
			                            case when cm04_stim is null and cm04_etim is not null then
				                            'before ' + CONVERT(VARCHAR(11), STUFF(RIGHT(CONVERT(VARCHAR,cm04_etim,100 ) ,7),6, 0, ' ')) + CHAR(13)+CHAR(10)
			                            else
				                            case when cm04_stim is not null and cm04_etim is null then
					                            'after ' + CONVERT(VARCHAR(11), STUFF(RIGHT(CONVERT(VARCHAR,cm04_stim,100 ) ,7),6, 0, ' ')) + CHAR(13)+CHAR(10)
				                            else
					                            case when cm04_stim is not null and cm04_etim is not null then
						                            'between ' + CONVERT(VARCHAR(11), STUFF(RIGHT(CONVERT(VARCHAR,cm04_stim,100 ) ,7),6, 0, ' ')) + ' and ' + CONVERT(VARCHAR(11), STUFF(RIGHT(CONVERT(VARCHAR,cm04_etim,100 ) ,7),6, 0, ' ')) + CHAR(13)+CHAR(10)
					                            else
						                            ''
					                            end
				                            end
			                            end
		                            else
			                            ''
		                            end
	                            end +
                                cast(case when CM04_PRT1=1 then ISNULL(cm04_not1,'') else '' end as nvarchar(500)) as SITE_NOTE1, 
                                cast(case when CM04_PRT2=1 then ISNULL(cm04_not2,'') else '' end as nvarchar(500)) as SITE_NOTE2,
                                cast(case when CM05_PRT1=1 then ISNULL(cm05_not1,'') else '' end as nvarchar(500)) as SERVICE_NOTE1, 
                                cast(case when CM05_PRT2=1 then ISNULL(cm05_not2,'') else '' end as nvarchar(500)) as SERVICE_NOTE2,
                                cast (case when CM05_DRIVERNOTESTART is not null and CM05_DRIVERNOTEEXPIRES is not null and (@date between cm05_drivernotestart and CM05_DRIVERNOTEEXPIRES) then ISNULL(cm05_drivernote,'') else '' end as nvarchar(200)) as DRIVER_NOTE, 
                                RM03_ROUT as [ROUTE], 
                                CAST(DATEPART(yyyy,rm03_date) as varchar(4)) + '-' + right('00' + CAST(DATEPART(mm,rm03_date) as varchar(2)),2) + '-' + right('00' + CAST(DATEPART(dd,rm03_date) as varchar(2)),2) as DATE,
                                isnull(CM04_LATT,0.000000) as [SITE_LAT], isnull(cm04_long,0.000000) as [SITE_LONG], isnull(CM04_LATT,0.000000) as [BIN_LAT], 
                                isnull(CM04_LONG,0.000000) as [BIN_LONG], -1 as [STATUS], 
                                case when routesheets_rptfilename = 'CrystalReport_RolloffRouteSheet.rpt' then 1 else cast(CM05_W_O as integer) end as [SIGNATURE_REQUIRED],
                                dbo.fn_ConvertUOM(CM05_SIZE,CM05_UOM,TR01_CAPUOM) * case when CM05_COMP = 1 then 1 else 1.00 / CD05_CPCTRATIO end AS [SERVICE_SIZE],
                                cast(cm05_size as nvarchar(10)) + ' ' + CM05_UOM + case when cm05_comp = 1 then ' (C)' else '' end as [SIZE_DISPLAY],
                                0 as callStatus,
                                7 as exception, cm04_leed
                        	    ,isnull(case when cm05_matl is null then case when cd05_matl is null then case when lm05_rm01.lm05_matl is null then null else RM01_MATL end else 
	                                case when lm05_cd05.lm05_matl is null then null else cd05_matl end end else 
	                                case when lm05_cm05.lm05_matl is null then null else cm05_matl end end,'') as matl,
                                cm05_size as ORIGINAL_SIZE, isnull(cm05_cown,0) as CUST_OWN, isnull(im09Cust.custImageCount,0) + isnull(im09Site.siteImageCount,0) as ImageCount,
                                cast(case when CD16I_TYPE is null then 0 else 1 end as bit) as GenericInventory, cast(0 as bit) as Redo,
                                '' as RedoReason
                            from rm03
                            left outer join cm03 on cm03_cust=rm03_cust
                            left outer join cm04 on CM04_CUST=RM03_CUST and CM04_SITE=RM03_SITE
                            left outer join cm05 on CM05_CUST=RM03_CUST and CM05_SITE=RM03_SITE and CM05_SERV=RM03_SERV
                            left outer join (	select rm02_cust, rm02_site, rm02_serv,sum(Mon) as MON, sum(Tue) as TUES, sum(Wed) as WED, sum(Thu) as THURS, sum(Fri) as FRI, sum(Sat) as SAT, sum(Sun) as SUN 
                                                from (	select distinct rm02_cust, rm02_site,rm02_serv,
                                                        case when rm02_numb/1000 = 1 then 1 else 0 end as Mon, case when rm02_numb/1000 = 2 then 1 else 0 end as Tue,
                                                        case when rm02_numb/1000 = 3 then 1 else 0 end as Wed, case when rm02_numb/1000 = 4 then 1 else 0 end as Thu,
                                                        case when rm02_numb/1000 = 5 then 1 else 0 end as Fri, case when rm02_numb/1000 = 6 then 1 else 0 end as Sat,
                                                        case when rm02_numb/1000 = 7 then 1 else 0 end as Sun
                                                    from rm02)x
                                                group by rm02_cust,rm02_site,rm02_serv)schedule on schedule.RM02_CUST=RM03_CUST and schedule.RM02_SITE=RM03_SITE and schedule.RM02_SERV=RM03_SERV
                            left outer join (select isnull(cc01_lname,'') + case when isnull(cc01_fname,'') <> '' and isnull(cc01_lname,'') <> '' then ', ' else '' end + isnull(cc01_fname,'') as contactName, 
	                                            case when isnull(CC01_MOBILE,'') = '' then
														case when isnull(cc01_phon,'') = '' then '' else isnull(rtrim('(' + SUBSTRING(cast(cc01_phon as nvarchar), 1, 3) + ') ' + SUBSTRING(CAST(cc01_phon as nvarchar),4,3) + '-' + SUBSTRING(CAST(cc01_phon as nvarchar),7,4) + ' ' +  case when isnull(cc01_pext,'') = '' then '' else 'ext ' + cast(cc01_pext as nvarchar) end ),'') end 
														else
															case when isnull(cc01_mobile,'') = '' then '' else isnull(rtrim('(' + SUBSTRING(cast(cc01_mobile as nvarchar), 1, 3) + ') ' + SUBSTRING(CAST(cc01_mobile as nvarchar),4,3) + '-' + SUBSTRING(CAST(cc01_mobile as nvarchar),7,4)),'') end 
														end as cc01_phone,
	                                            CC01_NUM from cc01
                                            )primaryContactCust on primaryContactCust.CC01_NUM=CM03_CONT
                            left outer join (select isnull(cc01_lname,'') + case when isnull(cc01_fname,'') <> '' and isnull(cc01_lname,'') <> '' then ', ' else '' end + isnull(cc01_fname,'') as contactName, 
	                                            case when isnull(CC01_MOBILE,'') = '' then
														case when isnull(cc01_phon,'') = '' then '' else isnull(rtrim('(' + SUBSTRING(cast(cc01_phon as nvarchar), 1, 3) + ') ' + SUBSTRING(CAST(cc01_phon as nvarchar),4,3) + '-' + SUBSTRING(CAST(cc01_phon as nvarchar),7,4) + ' ' +  case when isnull(cc01_pext,'') = '' then '' else 'ext ' + cast(cc01_pext as nvarchar) end ),'') end 
														else
															case when isnull(cc01_mobile,'') = '' then '' else isnull(rtrim('(' + SUBSTRING(cast(cc01_mobile as nvarchar), 1, 3) + ') ' + SUBSTRING(CAST(cc01_mobile as nvarchar),4,3) + '-' + SUBSTRING(CAST(cc01_mobile as nvarchar),7,4)),'') end 
														end as cc01_phone,
	                                            CC01_NUM from cc01
                                            )primaryContactSite on primaryContactSite.CC01_NUM=CM04_CONT
                            --left outer join (	select isnull(cc01_lname,'') + case when isnull(cc01_fname,'') <> '' and isnull(cc01_lname,'') <> '' then ', ' else '' end + isnull(cc01_fname,'') as contactName, 
                            --                    case when isnull(CC01_MOBILE,'') = '' then
							--						case when isnull(cc01_phon,'') = '' then '' else isnull(rtrim('(' + SUBSTRING(cast(cc01_phon as nvarchar), 1, 3) + ') ' + SUBSTRING(CAST(cc01_phon as nvarchar),4,3) + '-' + SUBSTRING(CAST(cc01_phon as nvarchar),7,4) + ' ' +  case when isnull(cc01_pext,'') = '' then '' else 'ext ' + cast(cc01_pext as nvarchar) end ),'') end 
							--						else
							--							case when isnull(cc01_mobile,'') = '' then '' else isnull(rtrim('(' + SUBSTRING(cast(cc01_mobile as nvarchar), 1, 3) + ') ' + SUBSTRING(CAST(cc01_mobile as nvarchar),4,3) + '-' + SUBSTRING(CAST(cc01_mobile as nvarchar),7,4)),'') end 
							--						end as cc01_phone,cc01.CC01_CUST,CC01_SITE,CC01_NUM
		                    --                    from cc01 
		                    --                    left outer join(select cc01_cust, min(cc01_num) as first_id from cc01 where cc01_site is null group by CC01_CUST)min_cc01 on min_cc01.first_id=cc01.CC01_NUM
		                    --                    where CC01_SITE is null and min_cc01.first_id is not null
                            --                )anyContactCust on rm03_cust = anyContactCust.CC01_CUST
                            --left outer join (	select isnull(cc01_lname,'') + case when isnull(cc01_fname,'') <> '' and isnull(cc01_lname,'') <> '' then ', ' else '' end + isnull(cc01_fname,'') as contactName, 
							--						case when isnull(CC01_MOBILE,'') = '' then
							--							case when isnull(cc01_phon,'') = '' then '' else isnull(rtrim('(' + SUBSTRING(cast(cc01_phon as nvarchar), 1, 3) + ') ' + SUBSTRING(CAST(cc01_phon as nvarchar),4,3) + '-' + SUBSTRING(CAST(cc01_phon as nvarchar),7,4) + ' ' +  case when isnull(cc01_pext,'') = '' then '' else 'ext ' + cast(cc01_pext as nvarchar) end ),'') end 
							--						else
							--							case when isnull(cc01_mobile,'') = '' then '' else isnull(rtrim('(' + SUBSTRING(cast(cc01_mobile as nvarchar), 1, 3) + ') ' + SUBSTRING(CAST(cc01_mobile as nvarchar),4,3) + '-' + SUBSTRING(CAST(cc01_mobile as nvarchar),7,4)),'') end 
							--						end as cc01_phone,cc01.CC01_CUST,cc01.CC01_SITE,CC01_NUM
					        --                    from cc01 
					        --                    left outer join(select cc01_cust, cc01_site, min(cc01_num) as first_id from cc01 group by CC01_CUST,cc01_site)min_cc01 on min_cc01.first_id=cc01.CC01_NUM
					        --                    where min_cc01.first_id is not null
				            --                )anyContactSite on rm03_cust = anyContactSite.CC01_CUST and rm03_site=anyContactSite.CC01_SITE
                            left outer join cd05 on CM05_TYPE=CD05_CODE
                            left outer join rm01 on RM01_NUMB=RM03_ROUT
                            LEFT OUTER JOIN TR01 ON TR01_NUMB=@truck
                            left outer join cd14 on RM01_TYPE=CD14_CODE
                            left outer join MELTEREN_DATA.dbo.ROUTESHEETS on CD14_ROUTESHEETID=ROUTESHEETS_ID
                            left outer join (select distinct lm05_matl from lm05 inner join lm01 on lm05_dste=LM01_DSTE where lm05_active=1 and LM01_ACTIVE=1 and LM01_OBWEIGHT=1)lm05_cm05 on lm05_cm05.LM05_MATL=CM05_MATL
                            left outer join (select distinct lm05_matl from lm05 inner join lm01 on lm05_dste=LM01_DSTE where lm05_active=1 and LM01_ACTIVE=1 and LM01_OBWEIGHT=1)lm05_rm01 on lm05_rm01.LM05_MATL=RM01_MATL
                            left outer join (select distinct lm05_matl from lm05 inner join lm01 on lm05_dste=LM01_DSTE where lm05_active=1 and LM01_ACTIVE=1 and LM01_OBWEIGHT=1)lm05_cd05 on lm05_cd05.LM05_MATL=CD05_MATL
                            left outer join (select im09_cust, count(*) as custImageCount from im09 where im09_site is null and im09_tablet=1 group by im09_cust)im09Cust on im09Cust.im09_cust=rm03_cust
                            left outer join (select im09_cust,im09_site, count(*) as siteImageCount from im09 where im09_site is not null and im09_tablet=1 group by im09_cust,im09_site)im09Site on im09Site.im09_cust=rm03_cust and im09Site.im09_site=rm03_site
                            left outer join rm00b on RM00B_SERV=CM05_TYPE
                            left outer join (select * from cd16i where cd16i_generic=1)cd16i on cd16i_type=RM00B_CONT and cd16i_size=cm05_size and CD16i_UOM = CM05_UOM
                            where rm03_DATE=@date and rm03_ROUT=@route and rm03_qty < 0
                            order by sequence asc";

                    // get all the calls on the route and include those that have exceptions (call status flags)
                    DataView dvCalls = db_Company.GetDataView(sql, "TEMP");
                    // Calls are appended in the order the query returns them, so the list keeps
                    // the ascending SEQUENCE order set by the SQL ORDER BY.
                    List<Call> callList = new List<Call>();

                    // get the containers matching containers assigned to the call logids
                    DataView dvContainers = db_Company.GetDataView(@"
                        declare @date smalldatetime set @date='" + routeDate.ToString("yyyyMMdd HH':'mm':'ss") + @"'
                        declare @route int set @route=" + Convert.ToInt32(route) + @"

                        select rm03_logid, ci01_unit, cd16_desc, ci01_size, ci01_uom, ci01_latt, ci01_long
                        from ci02
                        left outer join ci01 on ci01_unit=ci02_unit
                        left outer join (select rm03_logid, rm03_cust, rm03_site, rm03_serv from rm03 where rm03_date=@date and rm03_rout=@route)rm03 on rm03_cust=ci02_cust and rm03_site=ci02_site and rm03_serv=CI02_SERV
                        left outer join cd16 on cd16_code=CI01_TYPE
                        where ci02_udate is null and rm03_logid is not null", "CI01");
                    // The container query above keeps ci02 assignments that have no ci02_udate and
                    // links them to rm03 calls on the same routeDate and route by customer, site
                    // and service. The rm03_logid filter drops assignments with no matching call.
                    // One unit appears once for each matching rm03 call, so it can appear under
                    // several logids.
                    List<Container> containerList = new List<Container>();
                    // Every container row is converted up front so the call loop below only
                    // filters this list by Logid.
                    foreach (DataRowView dr in dvContainers)
                    {
                        // Missing coordinates become 0, matching the 0.000000 default the call
                        // query uses for site coordinates. rm03_logid is never null here because
                        // the query filtered it, so Logid always converts.
                        Container c = new Container()
                        {
                            Action = "",
                            ContainerType = dr["cd16_desc"].ToString(),
                            Latitude = dr["ci01_latt"] == DBNull.Value ? 0 : Convert.ToDouble(dr["ci01_latt"]),
                            Longitude = dr["ci01_long"] == DBNull.Value ? 0 : Convert.ToDouble(dr["ci01_long"]),
                            ServiceType = "",
                            size = Convert.ToDouble(dr["ci01_size"]),
                            Unit = dr["ci01_unit"].ToString(),
                            UOM = dr["ci01_uom"].ToString(),
                            Logid = Convert.ToInt32(dr["rm03_logid"])
                        };
                        containerList.Add(c);
                    }

                    // start creating the list of calls
                    foreach (DataRowView dr in dvCalls)
                    {
                        // Column names are looked up case-insensitively, so aliases such as
                        // callStatus and matl are found as CALLSTATUS and MATL. The (int) casts on
                        // CUSTOMER, SITE and SERVICE unbox directly and need int columns.
                        // NextService looks for the next service after routeDate, starting from
                        // the following day, and keeps its date as yyyy-MM-dd. TA01ID is always -1
                        // for these rows.
                        Call c = new Call()
                        {
                            Containers = dr["CONTAINERS"].ToString(),
                            Logid = Convert.ToInt32(dr["LOGID"]),
                            Action = dr["ACTION"].ToString(),
                            Customer = Convert.ToInt32(dr["CUSTOMER"]),
                            Site = Convert.ToInt32(dr["SITE"]),
                            Service = Convert.ToInt32(dr["SERVICE"]),
                            Sequence = Convert.ToDouble(dr["SEQUENCE"]),
                            SiteName = dr["SITE_NAME"].ToString(),
                            Address = dr["ADDRESS"].ToString(),
                            City = dr["CITY"].ToString(),
                            State = dr["STATE"].ToString(),
                            Zip = dr["ZIP"].ToString(),
                            Monday = Convert.ToInt32(dr["MON"]),
                            Tuesday = Convert.ToInt32(dr["TUES"]),
                            Wednesday = Convert.ToInt32(dr["WED"]),
                            Thursday = Convert.ToInt32(dr["THURS"]),
                            Friday = Convert.ToInt32(dr["FRI"]),
                            Saturday = Convert.ToInt32(dr["SAT"]),
                            Sunday = Convert.ToInt32(dr["SUN"]),
                            ContactName = dr["CONTACT_NAME"].ToString(),
                            ContactPhone = dr["CONTACT_PHONE"].ToString(),
                            Activity = dr["ACTIVITY"].ToString(),
                            Lifts = Convert.ToDouble(dr["LIFTS"]),
                            ServiceCode = dr["SERVICE_CODE"].ToString(),
                            ServiceDesc = dr["SERVICE_DESC"].ToString(),
                            WONU = dr["WORK_ORDER_NO"].ToString(),
                            WO = dr["WORK_ORDER"].ToString(),
                            Reference = dr["REFERENCE"].ToString(),
                            SiteNote1 = dr["SITE_NOTE1"].ToString(),
                            SiteNote2 = dr["SITE_NOTE2"].ToString(),
                            ServiceNote1 = dr["SERVICE_NOTE1"].ToString(),
                            ServiceNote2 = dr["SERVICE_NOTE2"].ToString(),
                            DriverNote = dr["DRIVER_NOTE"].ToString(),
                            Route = Convert.ToInt32(dr["ROUTE"]),
                            Date = dr["DATE"].ToString(),
                            SiteLat = Convert.ToDouble(dr["SITE_LAT"]),
                            SiteLong = Convert.ToDouble(dr["SITE_LONG"]),
                            BinLat = Convert.ToDouble(dr["BIN_LAT"]),
                            BinLong = Convert.ToDouble(dr["BIN_LONG"]),
                            Status = Convert.ToInt32(dr["STATUS"]),
                            SignatureRequired = Convert.ToInt32(dr["SIGNATURE_REQUIRED"]),
                            ServiceSize = Convert.ToDouble(dr["SERVICE_SIZE"]),
                            SizeDisplay = dr["SIZE_DISPLAY"].ToString(),
                            CallStatus = Convert.ToInt32(dr["CALLSTATUS"]),
                            NextService = MelveZo.CommonUtility.GetNextServiceInfo((int)dr["CUSTOMER"], (int)dr["SITE"], (int)dr["SERVICE"], routeDate.AddDays(1)).Date.ToString("yyyy-MM-dd"),
                            Exception = Convert.ToInt32(dr["EXCEPTION"]),
                            Leed = Convert.ToInt32(dr["CM04_LEED"]),
                            Material = dr["MATL"].ToString(),
                            CustomerName = dr["CUST_NAME"].ToString(),
                            TA01ID = -1,
                            ORIGINAL_SIZE = Convert.ToDouble(dr["ORIGINAL_SIZE"]),
                            CUST_OWN = Convert.ToInt32(dr["CUST_OWN"]),
                            ParsedAddress = dr["PARSEDADDRESS"].ToString(),
                            SectionAddress = dr["SECTIONADDRESS"].ToString(),
                            Address2 = dr["ADDRESS2"].ToString(),
                            Address3 = dr["ADDRESS3"].ToString(),
                            Address4 = dr["ADDRESS4"].ToString(),
                            Address5 = dr["ADDRESS5"].ToString(),
                            ImageCount = Convert.ToInt32(dr["IMAGECOUNT"]),
                            GenericInventory = Convert.ToInt32(dr["GENERICINVENTORY"]),
                            Redo = Convert.ToInt32(dr["REDO"]),
                            RedoReason = dr["REDOREASON"].ToString(),
                        };
                        // add in the container list
                        var callContainers = containerList.Where(con => con.Logid == c.Logid);
                        // Each call receives every container whose Logid equals its own. ToList
                        // materializes the lazy Where, and a call with no match gets an empty
                        // list. The filter scans the whole container list for every call.
                        if (callContainers != null)
                            c.ContainerList = callContainers.ToList();
                        else
                            c.ContainerList = new List<Container>();
                        // Calls are added only after their container list is attached, so every
                        // Call in the result carries one.
                        callList.Add(c);
                    }

                    // The whole result goes out in one response: CallsLeft is 0, CallsReturned
                    // equals the list size, and Retry is 0.
                    ret.Calls = callList;
                    ret.CallsLeft = 0;
                    ret.CallsReturned = callList.Count;
                    ret.Retry = 0;
                }
                catch (Exception err)
                {
                    // Collects the call's inputs for the log entry. The date is the dot-stripped
                    // value from the top of the method.
                    Hashtable ht = new Hashtable();
                    ht.Add("date", date);
                    ht.Add("truck", truck);
                    ht.Add("route", route);
                    ht.Add("companyCode", companyCode);

                    // The full exception text, including its stack trace, is logged under this
                    // method's name together with the inputs.
                    Log(err.ToString(), "WS_GETCALLEXCEPTIONSONROUTE", ht);

                    // A failed call and a route with no exceptions return the same shape: an empty
                    // list with zero counts. The caller cannot tell them apart from this object
                    // alone.
                    ret.Calls = new List<Call>();
                    ret.CallsLeft = 0;
                    ret.CallsReturned = 0;
                    ret.Retry = 0;
                }
            }
            else
            {
                // Logged with no input table, so the entry does not record which company code or
                // route was rejected.
                Log("Invalid Authorization key or no company code.", "WS_GETCALLEXCEPTIONSONROUTE", null);

                // The same empty result as the error path, so callers handle every failure the
                // same way.
                ret.Calls = new List<Call>();
                ret.CallsLeft = 0;
                ret.CallsReturned = 0;
                ret.Retry = 0;
            }

            // The single exit point returns the CallReturn filled by whichever branch ran.
            return ret;
        }
        #endregion
                
        #endregion
    }
}
