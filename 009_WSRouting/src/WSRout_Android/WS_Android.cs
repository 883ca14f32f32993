/*
 * Serves a SOAP web method that gives a device the next batch of route calls for one date, route
 * and truck. The calls come from the TA01 work table and are filled in from customer, site,
 * service, contact, schedule and bin tables. The method normalizes its inputs and checks whether
 * the route uses the roll-off route sheet. It then runs one large SQL batch for the calls and a
 * second query for the route's bins, and turns the rows into Call objects, each with its matching
 * Container list. Rows lacking an action, a logid or a customer are logged and deleted from TA01;
 * in that case no calls are returned and the device is told to retry. Otherwise it returns the
 * calls and a count of TA01 rows the device still has not received.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using TxObjects;
using TxWebService;
using TxWebService.TxWebBase;
using MelveZo;
using System.Collections;

namespace WSRouting.WSRout_Android
{
	public partial class WS_Android : TxWebBase
	{
		#region WS_GETCALLSONROUTE
		/// <summary>
		/// Web method entry point. IsAuthorized on the company code gates all work. Paging works by
		/// exclusion, not by offsets: the device sends every logid it already holds, the query
		/// skips those, and CallsLeft says how many rows remain. Repeated requests with a growing
		/// excludedLogids list therefore walk through the whole route in chunks of RecordChunkSize.
		/// </summary>
		[WebMethod(MessageName = "WS_GETCALLSONROUTE", Description = @"
        <summary>Get a list of calls for the given route.  Calls returned originate from the TA01 table.</summary>
        <param name='date'>Route Date [yyyy-MM-dd]</param>
        <param name='truck'>Truck number</param>
        <param name='route'>Route number</param>
        <param name='companyCode'>Company Code</param>
        <param name='excludedLogids'>A list of logids that already exist on the device</param>
        <returns>An object[CallReturn] that inlcudes the list of calls requested, at a max of 'record chunk size' defined in the config file.
        </returns>")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public CallReturn WS_GETCALLSONROUTE(string date, string truck, string route, string companyCode, string[] excludedLogids)
		{
			// Starts as a default-constructed result. If authorization fails it is returned
			// unchanged, so an unauthorized caller gets whatever CallReturn's constructor sets.
			CallReturn retVal = new CallReturn();
			// Calls built from the query rows, in row order. They are only returned when every row
			// was usable.
			List<Call> myCalls = new List<Call>();
			// Logids delivered in this response; they are added to the device's exclusion list
			// when counting what remains. A roll-off row repeats its parent's logid, so a logid
			// can appear more than once, and NOT IN tolerates the repeats.
			List<string> successLogids = new List<string>();
			// TA01 primary keys of rows that could not become calls. They are deleted before
			// returning, so the retry does not meet them again.
			List<string> deleteTA01 = new List<string>();
			// Cleared by any rejected row. It decides between returning the calls with Retry 0 and
			// returning none with Retry 1.
			Boolean allSucceeded = true;
			// For an unauthorized company code nothing runs, not even logging.
			if (IsAuthorized(companyCode))
			{
				// Any exception from parsing, SQL or row conversion lands in the catch below. That
				// block logs it and returns an empty result with Retry 0.
				try
				{
					// first remove the periods from the date to avoid any issues getting it converted to a datetime
					date = date.Replace(".", "");

					// Runs before any db_Company query below; new company queries must stay after
					// this call.
					InitalizeCompDB(companyCode);

					// A device with nothing cached may send no array. An empty array lets the
					// Select, Count and Join calls below run unchanged and adds no exclusion
					// clause.
					if (excludedLogids == null)
					{
						excludedLogids = new string[0];
					}

					// Parsing and re-printing turns each value into plain decimal digits before it
					// is pasted into SQL text; for example " 007" becomes "7". Text that is not an
					// int throws FormatException, which ends in the catch block with an empty
					// result.
					route = int.Parse(route).ToString();
					truck = int.Parse(truck).ToString();
					// Each excluded logid gets the same treatment, so every NOT IN list built
					// below holds only integers. A single bad entry fails the whole request.
					excludedLogids = excludedLogids.Select(l => int.Parse(l).ToString()).ToArray();

					// Parsed with the server's current culture, after the periods were stripped
					// above. Whatever form the device used, only the invariant yyyyMMdd text built
					// next reaches SQL.
					DateTime convertedDate = Convert.ToDateTime(date);
					// This one string feeds the call batch, the bins query and both CallsLeft
					// counts, so all of them see the same day.
					string sqlDate = convertedDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
					// Example: excludedLogids {"12","7"} gives " and ta01_logid not in (12,7) ",
					// and an empty array gives an empty string. The same fragment is pasted into
					// both union branches.
					string logidExclusion = (excludedLogids.Count() > 0 ? " and ta01_logid not in (" + string.Join(",", excludedLogids) + ") " : "");

					// Decides two things: whether the roll-off union branch is appended, and
					// whether main rows report routeIncluded as 1.
					bool rollOffRouteSheet = false;
					// Returns the route number only when the route's type, through cd14, points at
					// the roll-off route sheet report in the routesheets table of the shared data
					// database. With no such row the result is null.
					object rollOffRoute = db_Company.ExecuteScalar(@"select rm01_numb
                                            from rm01
                                            left outer join cd14 on cd14_code=RM01_TYPE
                                            left outer join melteren_data.dbo.routesheets on CD14_ROUTESHEETID=routesheets_id
                                            where rm01_numb=" + route + " and routesheets_rptfilename='CrystalReport_RollOffRouteSheet.rpt'");
					// ExecuteScalar can give null for no row or DBNull for a null column; both
					// leave the route treated as regular.
					if (rollOffRoute != null && rollOffRoute != DBNull.Value)
					{
						rollOffRouteSheet = true;
					}

					#region query string

					// Everything below is one SQL batch built as text. The @date and @datetime
					// values use the same fixed yyyyMMdd form as the bins query and the
					// count.
					string ws_getCallsRetrieveSQLMain =
						@" 
                        declare @date smalldatetime set @date ='" + sqlDate + @"'
                        declare @datetime datetime set @datetime='" + sqlDate + @" 11:59:59 PM'
                        declare @route int set @route = " + route + @"
                        declare @truck int set @truck = " + truck + @"
                        declare @custName bit 
                        declare @parsed int set @parsed = " + Convert.ToInt32(db_Data.ExecuteScalar("SELECT SY03_PARSED FROM SY03 WHERE SY03_CODE='" + MelveZo.User.strLoggedInCompanyCode + "'")) + @"

                        select @custName = cast(an01_value as bit) from an01 where an01_key='" + TxAndroid.GetSettingKeyName(TxAndroid.AndroidSettingKeys.CustomerName).Replace("'", "''") + @"'

                        select top " + RecordChunkSize + (rollOffRouteSheet ? " 1" : " 0") + @" as routeIncluded, 
                            case when es.cnt > 1 then 1 else 0 end as hasOthers, 0 as isTemp,
                            ta01_id, dbo.fn_CreateContainerCSV(cm05.cm05_cust,cm05.cm05_site,cm05.cm05_serv) as CONTAINERS,
                            ta01_logid as LOGID, ta01_action as [ACTION], rm03_cust as CUSTOMER, rm03_site as [SITE], rm03_serv as [SERVICE],
                            rm03_sequ as SEQUENCE,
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
                            cast (case when @date between isnull(cm05_drivernotestart,@date) and isnull(cm05_drivernoteexpires,@date) then isnull(cm05_drivernote,'') else '' end as nvarchar(200)) as DRIVER_NOTE, 
                            RM03_ROUT as [ROUTE], 
                            CAST(DATEPART(yyyy,rm03_date) as varchar(4)) + '-' + right('00' + CAST(DATEPART(mm,rm03_date) as varchar(2)),2) + '-' + right('00' + CAST(DATEPART(dd,rm03_date) as varchar(2)),2) as DATE,
                            isnull(CM04_LATT,0.000000) as [SITE_LAT], isnull(cm04_long,0.000000) as [SITE_LONG], isnull(CM04_LATT,0.000000) as [BIN_LAT], 
                            isnull(CM04_LONG,0.000000) as [BIN_LONG], 0 as [STATUS], 
                            cast(CM05_W_O as integer) as [SIGNATURE_REQUIRED],
                            dbo.fn_ConvertUOM(CM05_SIZE,CM05_UOM,TR01_CAPUOM) * case when CM05_COMP = 1 then 1 else 1.00 / CD05_CPCTRATIO end AS [SERVICE_SIZE],
                            cast(cm05_size as nvarchar(10)) + ' ' + CM05_UOM + case when cm05_comp = 1 then ' (C)' else '' end as [SIZE_DISPLAY],
                            case when (cm05_week < 91 and CM05_WEEK > 0 and (((datediff(day, '1/1/1970', rm03_date) + 2440588)) - ((datediff(day, '1/1/1970', CM05_SDTE) + 2440588)) < 14 * cm05_week)) or
								(cm05_week > 90 and cm05_week < 95 and ((datediff(day, '1/1/1970', rm03_date) + 2440588  ) - (datediff(day, '1/1/1970', CM05_SDTE) + 2440588 )) < 32) or
								((cm05_week = 95 or cm05_week = 96) and ((datediff(day, '1/1/1970', rm03_date) + 2440588) - (datediff(day, '1/1/1970', CM05_SDTE) + 2440588 )) < 16) or
								(cm05_week = 97 and ((datediff(day, '1/1/1970', rm03_date) + 2440588) - (datediff(day, '1/1/1970', CM05_SDTE) + 2440588 )) < 14 * 52) or
								(cm05_week = 98 and ((datediff(day, '1/1/1970', rm03_date) + 2440588) - (datediff(day, '1/1/1970', CM05_SDTE) + 2440588 )) < 14 * 104)
							then 
								1 
							else 
								case when ceiling(rm03_sequ) <> RM03_SEQU
								then 
									case when rm03_callid is null or rm03_callid <= 0 then
										2
									else
										3
									end
								else
									case when rm02b_cust is not null then
										4
									else
										case when rm03_date = cm05_edte then
											5
										else
											0
										end
									end
								end
							end as callStatus,
                            cm04_leed
                            ,isnull(case when cm05_matl is null then case when cd05_matl is null then case when lm05_rm01.lm05_matl is null then null else RM01_MATL end else 
                                case when lm05_cd05.lm05_matl is null then null else cd05_matl end end else case when lm05_cm05.lm05_matl is null then null else cm05_matl end end,'') as matl,
                            cm05_size as ORIGINAL_SIZE, isnull(cm05_cown,0) as CUST_OWN, isnull(im09Cust.custImageCount,0) + isnull(im09Site.siteImageCount,0) as ImageCount,
                            cast(case when CD16I_TYPE is null then 0 else 1 end as bit) as GenericInventory, cast(case when SC01_SCHEDULEDCALL is null then 0 else 1 end as bit) as Redo,
                            isnull(cd18_desc,'') as RedoReason
                        from ta01
                        left outer join rm03 on RM03_LOGID=TA01_LOGID
                        left outer join (	select rm02b.* 
						                        from rm02b
						                        left outer join rm03 on rm02b_logid=rm03_logid and rm03_date=@date
						                        where rm02b_logid is not null and rm03_logid is not null
						        				)rm02b on rm02b_cust=rm03_cust and rm02b_site=rm03_site and rm02b_serv=rm03_serv and rm02b_numb=rm03_rout and rm02b_callid=RM03_CALLID
                        left outer join cm03 on cm03_cust=rm03_cust
                        left outer join cm04 on CM04_CUST=RM03_CUST and CM04_SITE=RM03_SITE
                        left outer join cm05 on CM05_CUST=RM03_CUST and CM05_SITE=RM03_SITE and CM05_SERV=RM03_SERV
                        left outer join (select count(*) as cnt, cm05_cust, cm05_site from cm05 where (CM05_EDTE is null or cm05_edte >= @date) and isnull(dbo.fn_CreateContainerCSV(cm05.cm05_cust,cm05.cm05_site,cm05.cm05_serv),'') <> '' group by cm05_cust,cm05_site) es on es.cm05_cust=rm03.rm03_cust and es.cm05_site=rm03.RM03_SITE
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
						--					else
						--						case when isnull(cc01_mobile,'') = '' then '' else isnull(rtrim('(' + SUBSTRING(cast(cc01_mobile as nvarchar), 1, 3) + ') ' + SUBSTRING(CAST(cc01_mobile as nvarchar),4,3) + '-' + SUBSTRING(CAST(cc01_mobile as nvarchar),7,4)),'') end 
						--					end as cc01_phone,cc01.CC01_CUST,CC01_SITE,CC01_NUM
		                --                    from cc01 
		                --                    left outer join(select cc01_cust, min(cc01_num) as first_id from cc01 where cc01_site is null group by CC01_CUST)min_cc01 on min_cc01.first_id=cc01.CC01_NUM
		                --                    where CC01_SITE is null and min_cc01.first_id is not null
                        --                )anyContactCust on rm03_cust = anyContactCust.CC01_CUST
                        --left outer join (	select isnull(cc01_lname,'') + case when isnull(cc01_fname,'') <> '' and isnull(cc01_lname,'') <> '' then ', ' else '' end + isnull(cc01_fname,'') as contactName, 
						--					case when isnull(CC01_MOBILE,'') = '' then
						--						case when isnull(cc01_phon,'') = '' then '' else isnull(rtrim('(' + SUBSTRING(cast(cc01_phon as nvarchar), 1, 3) + ') ' + SUBSTRING(CAST(cc01_phon as nvarchar),4,3) + '-' + SUBSTRING(CAST(cc01_phon as nvarchar),7,4) + ' ' +  case when isnull(cc01_pext,'') = '' then '' else 'ext ' + cast(cc01_pext as nvarchar) end ),'') end 
						--					else
						--						case when isnull(cc01_mobile,'') = '' then '' else isnull(rtrim('(' + SUBSTRING(cast(cc01_mobile as nvarchar), 1, 3) + ') ' + SUBSTRING(CAST(cc01_mobile as nvarchar),4,3) + '-' + SUBSTRING(CAST(cc01_mobile as nvarchar),7,4)),'') end 
						--					end as cc01_phone,cc01.CC01_CUST,cc01.CC01_SITE,CC01_NUM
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
                        left outer join (						
                                            select x.sc01_scheduledcall, cd18_desc 
											from (
													select SC01_SCHEDULEDCALL , max(sc01_call) as maxCall
													from sc01
													left outer join an06 on AN06_CSTYPE=SC01_TYPE
													where AN06_CSTYPE is not null and an06_redo=1 and sc01_urec='WEB_USER'
													group by SC01_SCHEDULEDCALL
												)x
												left outer join sc01 on sc01.sc01_call=x.maxCall
												left outer join cd18 on cd18_code=sc01.SC01_TYPE
										)sc01 on SC01_SCHEDULEDCALL=RM03_LOGID
                        where ta01_DATE=@date and TA01_ROUTE=@route and ta01_truk=@truck " + logidExclusion + @" AND TA01_ACTION IN ('A','M','D','F') ";

					// Roll-off branch, appended only for roll-off routes. For each 'A' call it
					// emits one row per other service at the same site (es.cm05_serv differs from
					// the call's service) that has a non-empty container list, an rm00a entry for
					// the route type, and an04 entries for both service types. Such rows keep the
					// parent's LOGID but report the other service as SERVICE, with isTemp,
					// hasOthers and routeIncluded set to 1, ta01_id -1 and Redo 0. UNION ALL pairs
					// columns by position, so this column list must stay in the same order as the
					// main branch.
					string ws_getCallsRetrieveSQLRolloff =
						@" 
                        union all
                        select top " + RecordChunkSize + @" 1 as routeIncluded, 1 as hasOthers, 1 as isTemp, -1 as ta01_id, dbo.fn_CreateContainerCSV(es.cm05_cust,es.cm05_site,es.cm05_serv) as CONTAINERS,
                            ta01_logid as LOGID, ta01_action as [ACTION], rm03_cust as CUSTOMER, rm03_site as [SITE], es.CM05_SERV as [SERVICE],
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
                            cast(case when es.CM05_PRT1=1 then ISNULL(es.cm05_not1,'') else '' end as nvarchar(500)) as SERVICE_NOTE1, 
                            cast(case when es.CM05_PRT2=1 then ISNULL(es.cm05_not2,'') else '' end as nvarchar(500)) as SERVICE_NOTE2,
                            cast (case when @date between isnull(es.cm05_drivernotestart,@date) and isnull(es.cm05_drivernoteexpires,@date) then isnull(es.cm05_drivernote,'') else '' end as nvarchar(200)) as DRIVER_NOTE,
                            RM03_ROUT as [ROUTE], 
                            CAST(DATEPART(yyyy,rm03_date) as varchar(4)) + '-' + right('00' + CAST(DATEPART(mm,rm03_date) as varchar(2)),2) + '-' + right('00' + CAST(DATEPART(dd,rm03_date) as varchar(2)),2) as DATE,
                            isnull(CM04_LATT,0.000000) as [SITE_LAT], isnull(cm04_long,0.000000) as [SITE_LONG], isnull(CM04_LATT,0.000000) as [BIN_LAT], 
                            isnull(CM04_LONG,0.000000) as [BIN_LONG], 0 as [STATUS], 
                            cast(es.CM05_W_O as integer) as [SIGNATURE_REQUIRED],
                            dbo.fn_ConvertUOM(es.CM05_SIZE,es.CM05_UOM,TR01_CAPUOM) * case when es.CM05_COMP = 1 then 1 else 1.00 / CD05_CPCTRATIO end AS [SERVICE_SIZE],
                            cast(es.cm05_size as nvarchar(10)) + ' ' + es.CM05_UOM + case when es.cm05_comp = 1 then ' (C)' else '' end as [SIZE_DISPLAY],
                            case when (es.cm05_week < 91 and es.CM05_WEEK > 0 and (((datediff(day, '1/1/1970', rm03_date) + 2440588)) - ((datediff(day, '1/1/1970', es.CM05_SDTE) + 2440588)) < 14 * es.cm05_week)) or
								(es.cm05_week > 90 and es.cm05_week < 95 and ((datediff(day, '1/1/1970', rm03_date) + 2440588  ) - (datediff(day, '1/1/1970', es.CM05_SDTE) + 2440588 )) < 32) or
								((es.cm05_week = 95 or es.cm05_week = 96) and ((datediff(day, '1/1/1970', rm03_date) + 2440588) - (datediff(day, '1/1/1970', es.CM05_SDTE) + 2440588 )) < 16) or
								(es.cm05_week = 97 and ((datediff(day, '1/1/1970', rm03_date) + 2440588) - (datediff(day, '1/1/1970', es.CM05_SDTE) + 2440588 )) < 14 * 52) or
								(es.cm05_week = 98 and ((datediff(day, '1/1/1970', rm03_date) + 2440588) - (datediff(day, '1/1/1970', es.CM05_SDTE) + 2440588 )) < 14 * 104)
							then 
								1 
							else 
								case when ceiling(rm03_sequ) <> RM03_SEQU
								then 
									case when rm03_callid is null or rm03_callid <= 0 then
										2
									else
										3
									end
								else
									case when rm02b_cust is not null then
										4
									else
										case when rm03_date = es.cm05_edte then
											5
										else
											0
										end
									end
								end
							end as callStatus,
                            cm04_leed
                            ,isnull(case when es.cm05_matl is null then case when cd05_matl is null then case when lm05_rm01.lm05_matl is null then null else RM01_MATL end else 
                                case when lm05_cd05.lm05_matl is null then null else cd05_matl end end else case when lm05_cm05.lm05_matl is null then null else es.cm05_matl end end,'') as matl,
                            es.cm05_size as ORIGINAL_SIZE, isnull(es.cm05_cown,0) as CUST_OWN, isnull(im09Cust.custImageCount,0) + isnull(im09Site.siteImageCount,0) as ImageCount,
                            cast(case when CD16I_TYPE is null then 0 else 1 end as bit) as GenericInventory, cast(0 as bit) as Redo,
                            '' as RedoReason
                        from ta01
                        left outer join rm03 on RM03_LOGID=TA01_LOGID
                        left outer join (	select rm02b.* 
						                        from rm02b
						                        left outer join rm03 on rm02b_logid=rm03_logid and rm03_date=@date
						                        where rm02b_logid is not null and rm03_logid is not null
						        				)rm02b on rm02b_cust=rm03_cust and rm02b_site=rm03_site and rm02b_serv=rm03_serv and rm02b_numb=rm03_rout and rm02b_callid=RM03_CALLID
                        left outer join cm03 on cm03_cust=rm03_cust
                        left outer join cm04 on CM04_CUST=RM03_CUST and CM04_SITE=RM03_SITE
                        left outer join cm05 es on es.cm05_cust=rm03.rm03_cust and es.cm05_site=rm03.RM03_SITE and es.cm05_serv <> rm03.RM03_SERV
                        left outer join cm05 os on os.cm05_cust=rm03.rm03_cust and os.cm05_site=rm03.rm03_site and os.cm05_serv=rm03.rm03_serv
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
                        -- left outer join (	select isnull(cc01_lname,'') + case when isnull(cc01_fname,'') <> '' and isnull(cc01_lname,'') <> '' then ', ' else '' end + isnull(cc01_fname,'') as contactName, 
                        --                     case when isnull(CC01_MOBILE,'') = '' then
						--						case when isnull(cc01_phon,'') = '' then '' else isnull(rtrim('(' + SUBSTRING(cast(cc01_phon as nvarchar), 1, 3) + ') ' + SUBSTRING(CAST(cc01_phon as nvarchar),4,3) + '-' + SUBSTRING(CAST(cc01_phon as nvarchar),7,4) + ' ' +  case when isnull(cc01_pext,'') = '' then '' else 'ext ' + cast(cc01_pext as nvarchar) end ),'') end 
						--					else
						--						case when isnull(cc01_mobile,'') = '' then '' else isnull(rtrim('(' + SUBSTRING(cast(cc01_mobile as nvarchar), 1, 3) + ') ' + SUBSTRING(CAST(cc01_mobile as nvarchar),4,3) + '-' + SUBSTRING(CAST(cc01_mobile as nvarchar),7,4)),'') end 
						--					end as cc01_phone,cc01.CC01_CUST,CC01_SITE,CC01_NUM
		                --                    from cc01 
		                --                    left outer join(select cc01_cust, min(cc01_num) as first_id from cc01 where cc01_site is null group by CC01_CUST)min_cc01 on min_cc01.first_id=cc01.CC01_NUM
		                --                    where CC01_SITE is null and min_cc01.first_id is not null
                        --                )anyContactCust on rm03_cust = anyContactCust.CC01_CUST
                        --left outer join (	select isnull(cc01_lname,'') + case when isnull(cc01_fname,'') <> '' and isnull(cc01_lname,'') <> '' then ', ' else '' end + isnull(cc01_fname,'') as contactName, 
						--					case when isnull(CC01_MOBILE,'') = '' then
						--						case when isnull(cc01_phon,'') = '' then '' else isnull(rtrim('(' + SUBSTRING(cast(cc01_phon as nvarchar), 1, 3) + ') ' + SUBSTRING(CAST(cc01_phon as nvarchar),4,3) + '-' + SUBSTRING(CAST(cc01_phon as nvarchar),7,4) + ' ' +  case when isnull(cc01_pext,'') = '' then '' else 'ext ' + cast(cc01_pext as nvarchar) end ),'') end 
						--					else
						--						case when isnull(cc01_mobile,'') = '' then '' else isnull(rtrim('(' + SUBSTRING(cast(cc01_mobile as nvarchar), 1, 3) + ') ' + SUBSTRING(CAST(cc01_mobile as nvarchar),4,3) + '-' + SUBSTRING(CAST(cc01_mobile as nvarchar),7,4)),'') end 
						--					end as cc01_phone,cc01.CC01_CUST,cc01.CC01_SITE,CC01_NUM
					    --                    from cc01 
					    --                    left outer join(select cc01_cust, cc01_site, min(cc01_num) as first_id from cc01 group by CC01_CUST,cc01_site)min_cc01 on min_cc01.first_id=cc01.CC01_NUM
					    --                    where min_cc01.first_id is not null
				        --                )anyContactSite on rm03_cust = anyContactSite.CC01_CUST and rm03_site=anyContactSite.CC01_SITE
                        left outer join cd05 on es.CM05_TYPE=CD05_CODE
                        left outer join rm01 on RM01_NUMB=RM03_ROUT
                        LEFT OUTER JOIN TR01 ON TR01_NUMB=@truck
                        left outer join cd14 on RM01_TYPE=CD14_CODE
                        left outer join MELTEREN_DATA.dbo.ROUTESHEETS on CD14_ROUTESHEETID=ROUTESHEETS_ID
                        left outer join (select distinct lm05_matl from lm05 inner join lm01 on lm05_dste=LM01_DSTE where lm05_active=1 and LM01_ACTIVE=1 and LM01_OBWEIGHT=1)lm05_cm05 on lm05_cm05.LM05_MATL=es.CM05_MATL
                        left outer join (select distinct lm05_matl from lm05 inner join lm01 on lm05_dste=LM01_DSTE where lm05_active=1 and LM01_ACTIVE=1 and LM01_OBWEIGHT=1)lm05_rm01 on lm05_rm01.LM05_MATL=RM01_MATL
                        left outer join (select distinct lm05_matl from lm05 inner join lm01 on lm05_dste=LM01_DSTE where lm05_active=1 and LM01_ACTIVE=1 and LM01_OBWEIGHT=1)lm05_cd05 on lm05_cd05.LM05_MATL=CD05_MATL
                                                    left outer join rm00a on rm00a_rout=rm01_type and rm00a_serv=es.CM05_TYPE
                        left outer join an04 an04_es on an04_es.an04_stype=es.cm05_type
                        left outer join an04 an04_os on an04_os.an04_stype=os.cm05_type
                        left outer join (select im09_cust, count(*) as custImageCount from im09 where im09_site is null and im09_tablet=1 group by im09_cust)im09Cust on im09Cust.im09_cust=rm03_cust
                        left outer join (select im09_cust,im09_site, count(*) as siteImageCount from im09 where im09_site is not null and im09_tablet=1 group by im09_cust,im09_site)im09Site on im09Site.im09_cust=rm03_cust and im09Site.im09_site=rm03_site
                        left outer join rm00b on RM00B_SERV=es.CM05_TYPE
                        left outer join (select * from cd16i where cd16i_generic=1)cd16i on cd16i_type=RM00B_CONT and cd16i_size=es.cm05_size  and CD16i_UOM = es.CM05_UOM
                        where ta01_DATE=@date and TA01_ROUTE=@route and ta01_truk=@truck " + logidExclusion + @" AND TA01_ACTION IN ('A') and es.cm05_cust is not null and isnull(dbo.fn_CreateContainerCSV(es.cm05_cust,es.cm05_site,es.cm05_serv),'') <> ''
                            and routesheets_rptfilename = 'CrystalReport_RolloffRouteSheet.rpt' and rm00a_rout is not null and an04_es.an04_stype is not null
                            and an04_os.an04_stype is not null
                        order by rm03_sequ asc";

					#endregion

					// The main branch ends at its WHERE clause, so appending the roll-off text
					// forms a single UNION ALL statement whose final ORDER BY rm03_sequ sorts both
					// branches together. Each branch has its own TOP, so a roll-off response can
					// hold up to twice RecordChunkSize rows.
					string ws_getCallsRetrieveSQL = ws_getCallsRetrieveSQLMain + (rollOffRouteSheet ? ws_getCallsRetrieveSQLRolloff : "");

					// Runs the whole batch as one command, so the @-variables declared at its top
					// are visible to both branches. In the main select, text such as "top 50 1 as
					// routeIncluded" is a row cap of RecordChunkSize followed by a constant
					// column: 1 on roll-off routes, 0 otherwise. Rows start from TA01 with left
					// joins, so a TA01 entry whose logid has no rm03 row still appears with a null
					// CUSTOMER. The loop below relies on that to find stale entries.
					DataView dvCalls = db_Company.GetDataView(ws_getCallsRetrieveSQL, "TA01");

					// Every bin for the route date and route, shared by all calls. Each Call later
					// takes only the subset that matches its logid and service.
					List<Container> containers = new List<Container>();

					// Bins are keyed by date and route only, not by truck, and only bins with a
					// null ci02_udate count. The first part lists bins on each call's own service.
					// The second part lists bins on the site's other services but tags them with
					// the call's logid. Those extra bins therefore match only roll-off rows, whose
					// SERVICE is that other service.
					DataView dvContainers = db_Company.GetDataView(@"
                    declare @date smalldatetime set @date='" + sqlDate + @"'
                    declare @route int set @route=" + route + @"

                    -- bins for calls on the route
                    select ci02_cust, ci02_site, ci02_serv, rm03_logid, ci01_unit, cd16_desc, ci01_size, ci01_uom, ci01_latt, ci01_long, 0 as isExtra
                    from ci02
                    left outer join ci01 on ci01_unit=ci02_unit
                    left outer join (select rm03_logid, rm03_cust, rm03_site, rm03_serv from rm03 where rm03_date=@date and rm03_rout=@route)rm03 on rm03_cust=ci02_cust and rm03_site=ci02_site and rm03_serv=CI02_SERV
                    left outer join cd16 on cd16_code=CI01_TYPE
                    where ci02_udate is null and rm03_logid is not null
                    union all
                    -- bins for services not on the route but the same site
                    select ci02_cust, ci02_site, ci02_serv, rm03_logid, ci01_unit, cd16_desc, ci01_size, ci01_uom, ci01_latt, ci01_long, 1 as isExtra
                    from (select rm03_logid, rm03_cust, rm03_site, rm03_serv from rm03 where rm03_date=@date and rm03_rout=@route)rm03
                    left outer join cm05 extras on extras.cm05_cust=rm03_cust and extras.cm05_site=rm03_site and extras.cm05_serv<>RM03_SERV
                    left outer join ci02 on ci02_cust=extras.cm05_cust and ci02_site=extras.cm05_site and ci02_serv=extras.cm05_serv
                    left outer join ci01 on ci01_unit=ci02_unit
                    left outer join cd16 on cd16_code=CI01_TYPE
                    where ci02_unit is not null and ci02_Udate is null and extras.cm05_serv is not null", "CI01");

					// Action holds the bin's service number as text, which the per-call filter
					// compares with Call.Service. Missing coordinates become 0. A null size or
					// logid makes Convert throw, and the request then fails through the catch.
					foreach (DataRowView dr in dvContainers)
					{
						Container c = new Container();
						c.Action = dr["ci02_serv"].ToString();
						c.ContainerType = dr["cd16_desc"].ToString();
						c.Latitude = (dr["ci01_latt"] == DBNull.Value ? 0 : Convert.ToDouble(dr["ci01_latt"]));
						c.Longitude = (dr["ci01_long"] == DBNull.Value ? 0 : Convert.ToDouble(dr["ci01_long"]));
						// The bins query has no service-type column, so this stays empty.
						c.ServiceType = "";
						c.size = Convert.ToDouble(dr["ci01_size"]);
						c.Unit = dr["ci01_unit"].ToString();
						c.UOM = dr["ci01_uom"].ToString();
						c.Logid = Convert.ToInt32(dr["rm03_logid"]);
						containers.Add(c);
					}

					// Each call row ends one of three ways: rejected and queued for deletion, a
					// delete-only call, or a full call. Any rejection clears allSucceeded, and the
					// calls already built are then not returned.
					foreach (DataRowView dr in dvCalls)
					{
						// A row with no action cannot be classified, so its TA01 row is queued for
						// deletion and logged with the request inputs. The loop continues, so all
						// bad rows are gathered in one pass.
						if (dr["ACTION"] == null || dr["ACTION"] == System.DBNull.Value)
						{
							deleteTA01.Add(dr["TA01_ID"].ToString());
							allSucceeded = false;

							// The logged inputs are the normalized values, for example route "7"
							// rather than "007", and the joined logid list.
							Hashtable inputParams = new Hashtable();
							inputParams.Add("date", date);
							inputParams.Add("truck", truck);
							inputParams.Add("route", route);
							inputParams.Add("companyCode", companyCode);
							inputParams.Add("excludedLogids", String.Join(",", excludedLogids));
							Log("Call found with a null Action ta01_id=" + dr["TA01_ID"].ToString() + ", ignoring call.", "WS_GETCALLSONROUTE", inputParams);
						}
						else if (dr["LOGID"] == null || dr["LOGID"] == System.DBNull.Value)
						{
							// A TA01 row without a logid matches neither a device entry nor an
							// rm03 row, so it is removed the same way.
							deleteTA01.Add(dr["TA01_ID"].ToString());

							Hashtable inputParams = new Hashtable();
							inputParams.Add("date", date);
							inputParams.Add("truck", truck);
							inputParams.Add("route", route);
							inputParams.Add("companyCode", companyCode);
							inputParams.Add("excludedLogids", String.Join(",", excludedLogids));
							Log("Call found with a null logid, ta01_id=" + dr["TA01_ID"].ToString() + ", ignoring call.", "WS_GETCALLSONROUTE", inputParams);
							allSucceeded = false;
						}
						else
						{
							// Only non-delete rows need the rm03 join. A null CUSTOMER means the
							// logid has no rm03 row, so the TA01 row is deleted. Delete actions
							// pass without a customer because they carry only identifiers.
							if (dr["ACTION"].ToString().ToUpper() != "D" && (dr["CUSTOMER"] == null || dr["CUSTOMER"] == System.DBNull.Value))
							{
								deleteTA01.Add(dr["ta01_id"].ToString());
								allSucceeded = false;

								Hashtable inputParams = new Hashtable();
								inputParams.Add("date", date);
								inputParams.Add("truck", truck);
								inputParams.Add("route", route);
								inputParams.Add("companyCode", companyCode);
								inputParams.Add("excludedLogids", String.Join(",", excludedLogids));
								Log("Logid " + dr["LOGID"].ToString() + " doesn't exist in the melteren database.  Proceeding to delete the record.", "WS_GETCALLSONROUTE", inputParams);
								// Skips building a Call and keeps this logid out of successLogids.
								continue;
							}
							// Writes the next service date back into the row's NEXT_SERVICE
							// column, which the query returned as an empty placeholder. The search
							// starts the day after the route date, and the result is formatted
							// yyyy-MM-dd.
							if (dr["ACTION"].ToString() != "D")
							{
								// The (int) unboxing casts need CUSTOMER, SITE and SERVICE to
								// arrive as int; any other column type throws
								// InvalidCastException, which reaches the catch.
								dr["NEXT_SERVICE"] = CommonUtility.GetNextServiceInfo((int)dr["CUSTOMER"], (int)dr["SITE"], (int)dr["SERVICE"], convertedDate.AddDays(1)).Date.ToString("yyyy-MM-dd");
							}
							// Recorded for delete and full calls alike, so delete notices also
							// count as delivered when CallsLeft is computed.
							successLogids.Add(dr["LOGID"].ToString());
							Call c = new Call();

							// A delete call carries only the identifiers the device needs to drop
							// its copy; every other field keeps its default.
							if (dr["ACTION"].ToString().ToUpper() == "D")
							{
								c.Logid = Convert.ToInt32(dr["LOGID"]);
								c.Action = dr["ACTION"].ToString();
								c.TA01ID = Convert.ToInt32(dr["TA01_ID"]);
							}
							else
							{
								// CONTAINERS is the CSV text produced by dbo.fn_CreateContainerCSV
								// for the row's customer, site and service. Most columns below
								// rely on isnull defaults in the SQL; those that do not, such as
								// LIFTS, SEQUENCE and CM04_LEED, make Convert throw on DBNull.
								c.Containers = dr["CONTAINERS"].ToString();
								c.Logid = Convert.ToInt32(dr["LOGID"]);
								c.Action = dr["ACTION"].ToString();
								c.Customer = Convert.ToInt32(dr["CUSTOMER"]);
								c.Site = Convert.ToInt32(dr["SITE"]);
								c.Service = Convert.ToInt32(dr["SERVICE"]);
								// Sequences can be fractional, for example 12.5; such values also
								// drive callStatus 2 or 3.
								c.Sequence = Convert.ToDouble(dr["SEQUENCE"]);
								c.SiteName = dr["SITE_NAME"].ToString();
								// With @parsed = 1 and a non-blank CM04_ROAD, ADDRESS joins
								// unit-number, prefix, road and direction, then add2 to add5.
								// Otherwise it starts from add2. The replace chain with two
								// control characters collapses runs of spaces. Example: "a  b"
								// becomes "aXYXYb", dropping "YX" gives "aXYb", and turning "XY"
								// back into a space gives "a b".
								c.Address = dr["ADDRESS"].ToString();
								c.City = dr["CITY"].ToString();
								c.State = dr["STATE"].ToString();
								c.Zip = dr["ZIP"].ToString();
								c.NextService = dr["NEXT_SERVICE"].ToString();
								// Each weekday flag is 0 or 1. A distinct row exists per service
								// and weekday, and the weekday is the route number divided by
								// 1000. For example, an integer route 3012 gives 3, which sets
								// WED. Distinct rows collapse several routes on the same day
								// before the sum.
								c.Monday = Convert.ToInt32(dr["MON"]);
								c.Tuesday = Convert.ToInt32(dr["TUES"]);
								c.Wednesday = Convert.ToInt32(dr["WED"]);
								c.Thursday = Convert.ToInt32(dr["THURS"]);
								c.Friday = Convert.ToInt32(dr["FRI"]);
								c.Saturday = Convert.ToInt32(dr["SAT"]);
								c.Sunday = Convert.ToInt32(dr["SUN"]);
								// The site's primary contact wins over the customer's. The phone
								// shows the mobile number as (xxx) xxx-xxxx when one exists;
								// otherwise it shows the landline in the same form with an "ext"
								// suffix when an extension is set.
								c.ContactName = dr["CONTACT_NAME"].ToString();
								c.ContactPhone = dr["CONTACT_PHONE"].ToString();
								c.Activity = dr["ACTIVITY"] == DBNull.Value ? "" : dr["ACTIVITY"].ToString();
								c.Lifts = Convert.ToDouble(dr["LIFTS"]);
								c.ServiceCode = dr["SERVICE_CODE"] == DBNull.Value ? "" : dr["SERVICE_CODE"].ToString();
								c.ServiceDesc = dr["SERVICE_DESC"] == DBNull.Value ? "" : dr["SERVICE_DESC"].ToString();
								c.WONU = dr["WORK_ORDER_NO"].ToString();
								c.WO = dr["WORK_ORDER"].ToString();
								c.Reference = dr["REFERENCE"].ToString();
								// Site and service notes are empty unless their print flag is 1.
								// SITE_NOTE1 is also prefixed with a time window and CRLF:
								// "before", "after" or "between" times. These come from rm03 times
								// when either differs from the route date, or else from cm04 start
								// and end times. Example: rm03_time equal to rm03_date and a later
								// rm03_tim2 gives "before" plus the rm03_tim2 time.
								c.SiteNote1 = dr["SITE_NOTE1"].ToString();
								c.SiteNote2 = dr["SITE_NOTE2"].ToString();
								c.ServiceNote1 = dr["SERVICE_NOTE1"].ToString();
								c.ServiceNote2 = dr["SERVICE_NOTE2"].ToString();
								// The driver note shows only when the route date falls within its
								// start and expiry dates; a missing bound counts as the route date
								// itself.
								c.DriverNote = dr["DRIVER_NOTE"].ToString();
								c.Route = Convert.ToInt32(dr["ROUTE"]);
								// Built in SQL from rm03_date as zero-padded yyyy-MM-dd text.
								c.Date = dr["DATE"].ToString();
								// BIN_LAT and BIN_LONG repeat the site coordinates; missing values
								// become 0.
								c.SiteLat = Convert.ToDouble(dr["SITE_LAT"]);
								c.SiteLong = Convert.ToDouble(dr["SITE_LONG"]);
								c.BinLat = Convert.ToDouble(dr["BIN_LAT"]);
								c.BinLong = Convert.ToDouble(dr["BIN_LONG"]);
								c.Status = Convert.ToInt32(dr["STATUS"]);
								c.SignatureRequired = Convert.ToInt32(dr["SIGNATURE_REQUIRED"]);
								// SERVICE_SIZE is the cm05 size converted to the truck's capacity
								// unit. It is kept whole when CM05_COMP is 1 and otherwise divided
								// by CD05_CPCTRATIO; a ratio of 3 gives a third. A null ratio or a
								// missing truck row yields SQL null, which becomes 0.00 here.
								c.ServiceSize = dr["SERVICE_SIZE"] == DBNull.Value ? 0.00 : Convert.ToDouble(dr["SERVICE_SIZE"]);
								// Example form: the raw size, a space and the UOM, followed by "
								// (C)" when CM05_COMP is 1.
								c.SizeDisplay = dr["SIZE_DISPLAY"] == DBNull.Value ? "" : dr["SIZE_DISPLAY"].ToString();
								// Set in SQL by first match. A row gets 1 when the service week
								// code's window holds: codes 1 to 90 allow fewer than 14 times the
								// code in days since CM05_SDTE, so code 2 allows up to 27. Codes
								// 91 to 94 allow fewer than 32, 95 and 96 fewer than 16, and 97
								// and 98 fewer than 14 times 52 and 14 times 104. The constant
								// added to both datediff terms cancels. Failing that, a fractional
								// sequence gives 2 when RM03_CALLID is null or at most 0, else 3.
								// Then an rm02b match gives 4, an end date equal to the route date
								// gives 5, and anything else gives 0.
								c.CallStatus = Convert.ToInt32(dr["CALLSTATUS"]);
								c.Leed = Convert.ToInt32(dr["CM04_LEED"]);
								// Takes the material from the first level that has one: service
								// (cm05), then service code (cd05), then route (rm01). It is kept
								// only if it appears in an active lm05 row joined to an active
								// lm01 row with LM01_OBWEIGHT = 1. If that check fails the result
								// is empty; it does not fall through to the next level.
								c.Material = dr["MATL"].ToString();
								// Empty unless the an01 setting named by the customer-name key
								// casts to bit 1.
								c.CustomerName = dr["CUST_NAME"].ToString();
								// Roll-off rows carry -1 because they have no TA01 row of their
								// own.
								c.TA01ID = Convert.ToInt32(dr["TA01_ID"].ToString());
								// Main rows take routeIncluded from the top-clause constant and
								// isTemp 0. Their hasOthers is 1 when the site has more than one
								// service, ending on or after the route date or open-ended, with a
								// non-empty container list. Roll-off rows get 1 for all three.
								c.RouteIncluded = Convert.ToInt32(dr["routeIncluded"]);
								c.HasOthers = Convert.ToInt32(dr["hasOthers"]);
								c.isTemp = Convert.ToInt32(dr["isTemp"].ToString());
								// ORIGINAL_SIZE is the raw cm05 size, before the unit conversion
								// and ratio applied to SERVICE_SIZE.
								c.ORIGINAL_SIZE = Convert.ToDouble(dr["ORIGINAL_SIZE"]);
								c.CUST_OWN = Convert.ToInt32(dr["CUST_OWN"]);
								c.ParsedAddress = dr["PARSEDADDRESS"].ToString();
								c.SectionAddress = dr["SECTIONADDRESS"].ToString();
								c.Address2 = dr["ADDRESS2"].ToString();
								c.Address3 = dr["ADDRESS3"].ToString();
								c.Address4 = dr["ADDRESS4"].ToString();
								c.Address5 = dr["ADDRESS5"].ToString();
								// Sum of customer-level and site-level im09 images flagged for the
								// tablet.
								c.ImageCount = Convert.ToInt32(dr["IMAGECOUNT"]);
								// 1 when a generic cd16i row matches the service's container type,
								// size and UOM.
								c.GenericInventory = Convert.ToInt32(dr["GENERICINVENTORY"]);
								// Redo is 1 when sc01 holds a call of an an06 redo type entered by
								// WEB_USER against this logid. RedoReason is the cd18 description
								// for the highest-numbered such call. Roll-off rows always get 0
								// and empty text.
								c.Redo = Convert.ToInt32(dr["REDO"]);
								c.RedoReason = dr["REDOREASON"].ToString();
								// Example: a call with Logid 12 and Service 3 takes the bins with
								// Logid 12 and Action "3". A roll-off row with Logid 12 and
								// Service 5 takes the site's extra bins for service 5.
								c.ContainerList = containers.Where(con => con.Logid == c.Logid && con.Action == c.Service.ToString()) != null ? containers.Where(con => con.Logid == c.Logid && con.Action == c.Service.ToString()).ToList() : new List<Container>();
							}
							// Delete and full calls go into the same list in query order; roll-off
							// rows therefore sit among them by sequence.
							myCalls.Add(c);
						}
					}
					// CallsLeft excludes both the device's logids and those just sent. Example:
					// excluded {"5"} and sent {"7","9"} give "5,7,9". With nothing excluded,
					// ",7,9" trims to "7,9". With neither, "," trims to empty and no NOT IN clause
					// is added.
					if (allSucceeded)
					{
						string excludeTA01 = string.Join(",", excludedLogids) + "," + string.Join(",", successLogids.ToArray());
						excludeTA01 = excludeTA01.Trim(new char[] { ',' });
						string melterenProcessed = (excludeTA01.Length > 0 ? " AND TA01_LOGID NOT IN (" + excludeTA01 + " )" : "");
						// GetRecordCount receives a table name followed by its WHERE text. Unlike
						// the retrieval query, this count does not filter on TA01_ACTION.
						retVal.CallsLeft = db_Company.GetRecordCount("TA01 WHERE TA01_ROUTE=" + route + " AND TA01_DATE='" + sqlDate + "' AND TA01_TRUK=" + truck + " " + melterenProcessed);
						retVal.Calls = myCalls;
						retVal.CallsReturned = myCalls.Count;
						// Retry 0 means the response is complete; the device decides whether to
						// ask for more from CallsLeft.
						retVal.Retry = 0;
					}
					else
					{
						// Removes every rejected TA01 row in one statement, so a retry with the
						// same exclusions no longer meets them.
						if (deleteTA01.Count > 0)
						{
							db_Company.ExecuteSqlNonQuery("DELETE FROM TA01 WHERE TA01_ID IN (" + String.Join(",", deleteTA01.ToArray()) + " )");
						}
						// Counts against only what the device already held, because nothing from
						// this pass is delivered. The rows just deleted are already gone from the
						// count.
						string melterenProcessed = (excludedLogids.Length > 0 ? " AND TA01_LOGID NOT IN (" + string.Join(",", excludedLogids) + " )" : "");
						retVal.CallsLeft = db_Company.GetRecordCount("TA01 WHERE TA01_ROUTE=" + route + " AND TA01_DATE='" + sqlDate + "' AND TA01_TRUK=" + truck + " " + melterenProcessed);
						retVal.Calls = new List<Call>();
						retVal.CallsReturned = 0;
						// No calls with Retry 1 tells the device to ask again; its exclusion list
						// stays unchanged because nothing was sent.
						retVal.Retry = 1;
					}
				}
				catch (Exception ex)
				{
					// Logs the full exception with the request inputs. By then date, route, truck
					// and excludedLogids may already hold their normalized forms.
					Hashtable inputParams = new Hashtable();
					inputParams.Add("date", date);
					inputParams.Add("truck", truck);
					inputParams.Add("route", route);
					inputParams.Add("companyCode", companyCode);
					inputParams.Add("excludedLogids", String.Join(",", excludedLogids));
					Log(ex.ToString(), "WS_GETCALLSONROUTE", inputParams);
					// An error returns no calls, CallsLeft 0 and Retry 0. Unlike a rejected row,
					// it does not ask the device to retry.
					retVal.Calls = new List<Call>();
					retVal.CallsLeft = 0;
					retVal.CallsReturned = 0;
					retVal.Retry = 0;
				}
			}
			// Every path ends here: an authorized success, a rejection, an exception, or the
			// default object for an unauthorized caller.
			return retVal;
		}
		#endregion
	}
}
