/*
 * Returns a user's customer service issues as a change list against what the caller already holds,
 * with each entry tagged by an action code. The caller sends "issue~resolved date" strings, and
 * their issue numbers are left out of the main query. Issues that come back are full records
 * tagged "A"; their numbers then drive optional note and image lookups and a history lookup. The
 * caller's numbers are also checked for issues reassigned or deleted ("D") and for issues whose
 * resolved state flipped ("M"). Any exception is logged and the partly filled list is still
 * returned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Collections;
using TxWebService.TxWebBase;
using System.IO;

namespace WSCustomer.WSCustomer_Cust {
    public partial class WS_Cust:TxWebBase {

        /// <summary>
        /// The response can mix three kinds of entries: full issue records tagged "A", bare
        /// deletion stubs tagged "D", and resolution updates tagged "M" that carry only the issue
        /// number and closed date.
        /// </summary>
        [WebMethod( Description = @"  
        <summary>Gets a list of customer service issues based on user.</summary>
        <param name='companyCode'>company code</param>
        <param name='userCode'>code of the logged in user</param>
        <param name='daysOfResolvedIssues'>Number of days of resolved issues the user wants to see</param>
        <param name='existingIssuesAndResolvedDates'>a list of exising issue id's and corresponding dates format issue#~resolved date</param>
        <param name='includeImages'>true if images should be included in the return object</param>
        <param name='includeNotes'>true if notes should be included in the return object</param>
        <returns>A list of new issues for the given user</returns>" )]
        [SoapHeader( "token", Direction = SoapHeaderDirection.In )]
        public List<CSIssue> GetNewIssues( string companyCode, string userCode, int daysOfResolvedIssues, string[] existingIssuesAndResolvedDates, bool includeImages,
            bool includeNotes ) {
            // Collects every entry, in this order: "A" records from the main query, then "D"
            // stubs, then "M" updates.
            List<CSIssue> issues = new List<CSIssue>();
            // Holds the caller's issue numbers as re-formatted integer strings. It is the only
            // caller input that reaches the exclusion, temp-table and resolution-check SQL.
            List<String> issueExceptions = new List<string>();

            // When authorization fails, no query runs and an empty list is returned.
            if( IsAuthorized( companyCode ) ) {
                try {
                    // Called with the company code before any db_Company query below.
                    InitalizeCompDB( companyCode );

                    if( existingIssuesAndResolvedDates != null ) {
                        foreach( var exisiting in existingIssuesAndResolvedDates ) {
                            // Only the text before the first "~" is used. An entry with no "~" is
                            // taken whole, so "1523~" and "1523" both yield "1523".
                            var existingCall = exisiting.Split( new string[] { @"~" }, StringSplitOptions.None )[0];
                            int existingCallNumber;
                            // Entries that are not integers are skipped without error.
                            // Re-formatting with ToString normalizes the text, so " 0042 " becomes
                            // "42".
                            if( int.TryParse( existingCall.Trim(), out existingCallNumber ) ) {
                                issueExceptions.Add( existingCallNumber.ToString() );
                            }
                        }
                    }

                    // The list is never null here. Numbers 12 and 40 become "12,40"; an empty list
                    // becomes "".
                    var exceptionWhere = ( ( issueExceptions == null ) || ( issueExceptions.Count() == 0 ) ) ? "" : string.Join( @",", issueExceptions );

                    // The clause is appended after the user filter at the end of the main query's
                    // where, so it only removes issues the caller already has.
                    if( exceptionWhere.Trim().Length > 0 ) {
                        // Following the example above, this gives " and sc01_call not in (12,40)
                        // ".
                        exceptionWhere = " and sc01_call not in (" + exceptionWhere + ") ";
                    }

                    // get the issues for the given user that are open or were resolved within the given number of days
                    var dv = db_Company.GetDataView( @"
                        declare @user varchar(10) set @user='" + userCode.Replace( "'", "''" ) + @"'
                        select 
	                        sc01_call, sc01_cust, sc01_site, sc01_serv,
	                        sc01_misc, sc01_name, 
	                        convert(varchar(50), sc01_drec, 120) as sc01_drec, 
	                        convert(varchar(50), sc01_dmod, 120) as sc01_dmod, 
	                        convert(varchar(50), sc01_dclo, 120) as sc01_dclo, 
	                        sc01_Urec, sc01_umod,
	                        sc01_uclo, sc01_prob, sc01_type, sc01_urgn, sc01_cmnt, sc01_rout, 
	                        convert(varchar(10), sc01_pdte, 120) as sc01_pdte,
	                        sc01_phon, sc01_scheduledcall, SC01_UAGN,
	                        case when sc01_site is not null then
		                        CASE WHEN LEN(LTRIM(CM04_ROAD))> 0 THEN 
			                        rtrim(ISNULL(convert(char(10),cm04.CM04_ANUM),'')) + ' ' + ISNULL(cm04.CM04_SPFX,'') + ' ' + ISNULL(cm04.CM04_ROAD,'') + ' ' + ISNULL(cm04.CM04_NESW,'') 
		                        ELSE 
			                        ISNULL(cm04.CM04_ADD2, N'') + N' ' + ISNULL(cm04.CM04_ADD3, N'') + N' ' + ISNULL(cm04.CM04_ADD4, N'') + N' ' + ISNULL(cm04.CM04_ADD5, N'') 
		                        end
	                        else
		                        ISNULL(cm03.CM03_ADD1, N'') + N' ' + ISNULL(cm03.CM03_ADD2, N'') + N' ' + ISNULL(cm03.CM03_ADD3, N'') + N' ' + ISNULL(cm03.CM03_ADD4, N'') 
	                        end as addr,
	                        cm04_name, cm03_name, cast(cm05_size as varchar(10)) + ' - ' + CD05_DESC as servDesc,
	                        isnull(cm04_latt,0) as lat, isnull(cm04_long,0) as lng, case when sc01_site is not null then cm04_city else cm03_city end as city,
                            case when rm01_numb is null then 
		                            'Unassigned' 
	                            else 
		                            case when rm03_rout is null then 
			                            convert(varchar(20), sm01_date, 101) + ' - ' + cast(rm01_numb as varchar(10)) + ' - ' + RM01_DESC + ' - ' + cast(sm01_sequ as varchar(20)) 
		                            else
			                            convert(varchar(20), rm03_date, 101) + ' - ' + cast(rm01_numb as varchar(10)) + ' - ' + RM01_DESC + ' - ' + cast(rm03_sequ as varchar(20)) 
		                            end 
	                            end as callDesc, CC01_EMAIL
                        from sc01
                        left outer join cm03 on cm03_cust=sc01_cust
                        left outer join cm04 on cm04_cust=sc01_cust and cm04_site=sc01_site
                        left outer join cm05 on cm05_cust=sc01_cust and cm05_site=sc01_site and cm05_serv=SC01_SERV
                        left outer join cd05 on cd05_code=CM05_TYPE
                        left outer join cc01 on cc01_num=case when sc01_site is null then cm03_cont else cm04_cont end
                        left outer join rm03 on rm03_logid=SC01_SCHEDULEDCALL
                        left outer join sm01 on sm01_logid=SC01_SCHEDULEDCALL
                        left outer join rm03u on rm03u_logid=SC01_SCHEDULEDCALL
                        left outer join rm01 on rm01_numb=case when rm03_rout is null then case when sm01_rout is null then -1 else sm01_rout end else rm03_rout end
                        where (sc01_dclo is null or (sc01_dclo is not null and datediff(day, sc01_dclo, getdate()) <= " + daysOfResolvedIssues.ToString() + @")) and sc01_uagn=@user " + exceptionWhere, "SC01" );

                    // Builds a comma list of the issue numbers just read, such as "7,19,23". If it
                    // stays empty, the note, image and history lookups are all skipped.
                    string issuesWhere = "";

                    // Each row is an issue assigned to the user that is open, or whose close date
                    // is at most daysOfResolvedIssues calendar-day boundaries before now. With 0,
                    // only issues closed today qualify. The date columns arrive as text in style
                    // 120 ("yyyy-mm-dd hh:mi:ss"), and the promise date is cut to its first 10
                    // characters, which leaves only the date.
                    foreach( DataRowView drv in dv ) {
                        var issue = new CSIssue();
                        // "A" marks a full record the caller does not yet have.
                        issue.action = "A";
                        // The null check and the read use different letter case. DataTable column
                        // lookup falls back to a case-insensitive match, so both reach the same
                        // column.
                        issue.contactName = IsNull( drv[ "SC01_NAME" ] ) ? "" : drv[ "sc01_name" ].ToString();
                        issue.miscName = IsNull( drv[ "SC01_MISC" ] ) ? "" : drv[ "SC01_MISC" ].ToString();
                        // Null numeric columns become 0. A non-numeric value makes Convert throw,
                        // which jumps to the catch and ends processing of the remaining rows.
                        issue.customerNumber = IsNull( drv[ "SC01_CUST" ] ) ? 0 : Convert.ToInt32( drv[ "SC01_CUST" ] );
                        issue.details = IsNull( drv[ "SC01_PROB" ] ) ? "" : drv[ "SC01_PROB" ].ToString();
                        issue.issueClosedDate = IsNull( drv[ "SC01_DCLO" ] ) ? "" : drv[ "sc01_dclo" ].ToString();
                        issue.issueCreateDate = IsNull( drv[ "SC01_DREC" ] ) ? "" : drv[ "SC01_DREC" ].ToString();
                        issue.issueModifyDate = IsNull( drv[ "SC01_DMOD" ] ) ? "" : drv[ "SC01_DMOD" ].ToString();
                        issue.issueNumber = IsNull( drv[ "SC01_CALL" ] ) ? 0 : Convert.ToInt32( drv[ "SC01_CALL" ] );
                        issue.issueType = IsNull( drv[ "SC01_TYPE" ] ) ? "" : drv[ "SC01_TYPE" ].ToString();
                        issue.phone = IsNull( drv[ "SC01_PHON" ] ) ? "" : drv[ "SC01_PHON" ].ToString();
                        issue.promiseDate = IsNull( drv[ "SC01_PDTE" ] ) ? "" : drv[ "SC01_PDTE" ].ToString();
                        issue.route = IsNull( drv[ "SC01_ROUT" ] ) ? 0 : Convert.ToInt32( drv[ "SC01_ROUT" ] );
                        issue.scheduledCall = IsNull( drv[ "SC01_SCHEDULEDCALL" ] ) ? 0 : Convert.ToInt32( drv[ "SC01_SCHEDULEDCALL" ] );
                        issue.serviceNumber = IsNull( drv[ "SC01_SERV" ] ) ? 0 : Convert.ToInt32( drv[ "SC01_SERV" ] );
                        issue.siteNumber = IsNull( drv[ "SC01_SITE" ] ) ? 0 : Convert.ToInt32( drv[ "SC01_SITE" ] );
                        issue.subject = IsNull( drv[ "SC01_CMNT" ] ) ? "" : drv[ "SC01_CMNT" ].ToString();
                        issue.urgency = IsNull( drv[ "SC01_URGN" ] ) ? "" : drv[ "SC01_URGN" ].ToString();
                        issue.userAssigned = IsNull( drv[ "SC01_UAGN" ] ) ? "" : drv[ "SC01_UAGN" ].ToString();
                        issue.userClosed = IsNull( drv[ "SC01_UCLO" ] ) ? "" : drv[ "SC01_UCLO" ].ToString();
                        issue.userCreated = IsNull( drv[ "SC01_UREC" ] ) ? "" : drv[ "SC01_UREC" ].ToString();
                        issue.userModified = IsNull( drv[ "SC01_UMOD" ] ) ? "" : drv[ "SC01_UMOD" ].ToString();
                        // The query builds addr from the site's address when the issue has a site,
                        // and from the customer's address otherwise.
                        issue.address = IsNull( drv[ "addr" ] ) ? "" : drv[ "addr" ].ToString();
                        // The query already replaces null coordinates with 0, so the IsNull check
                        // rarely matters here.
                        issue.lat = IsNull( drv[ "lat" ] ) ? 0.0 : Convert.ToDouble( drv[ "lat" ] );
                        issue.lng = IsNull( drv[ "lng" ] ) ? 0.0 : Convert.ToDouble( drv[ "lng" ] );
                        issue.city = IsNull( drv[ "city" ] ) ? "" : drv[ "city" ].ToString();
                        issue.custName = IsNull( drv[ "cm03_name" ] ) ? "" : drv[ "cm03_name" ].ToString();
                        issue.siteName = IsNull( drv[ "cm04_name" ] ) ? "" : drv[ "cm04_name" ].ToString();
                        issue.servDesc = IsNull( drv[ "servDesc" ] ) ? "" : drv[ "servDesc" ].ToString();
                        issue.contactEmail = IsNull( drv[ "cc01_email" ] ) ? "" : drv[ "cc01_email" ].ToString();
                        // callDesc is "Unassigned" when no route row matched the scheduled call.
                        // Otherwise it combines the schedule date, route number, route description
                        // and sequence.
                        issue.callDesc = IsNull( drv[ "callDesc" ] ) ? "" : drv[ "callDesc" ].ToString();

                        // Every "A" issue gets an empty history list so the history loop can add
                        // to it directly. Notes and images stay null unless rows are found.
                        issue.history = new List<CSIssueHistoryItem>();

                        // The comma is added only between numbers, never at the start or the end.
                        if( issuesWhere != "" ) {
                            issuesWhere += ",";
                        }
                        issuesWhere += issue.issueNumber;

                        issues.Add( issue );
                    }

                    // get notes for these issues
                    if( ( includeNotes ) && ( issuesWhere.Length > 0 ) ) {
                        // The IN list comes from the parsed integers, so it holds only digits and
                        // commas.
                        var dvNotes = db_Company.GetDataView( @"
                            select sc02_id, sc02_call, convert(varchar(50), sc02_date, 120) as sc02_date, sc02_user, sc02_text, sc02_sysnote
                            from sc02
                            where sc02_call in (" + issuesWhere + ")", "SC02" );
                        if( dvNotes != null ) {
                            foreach( DataRowView drv in dvNotes ) {
                                // Each note does a linear search for its issue. Notes whose issue
                                // is not in the list are ignored.
                                var issueMatch = issues.Find( issue => issue.issueNumber == Convert.ToInt32( drv[ "SC02_CALL" ] ) );
                                if( issueMatch != null ) {
                                    // The notes list is created only when the first note arrives,
                                    // so issues without notes keep null.
                                    if( issueMatch.notes == null ) {
                                        issueMatch.notes = new List<CSIssueNote>();
                                    }
                                    var note = new CSIssueNote();
                                    note.date = IsNull( drv[ "SC02_DATE" ] ) ? "" : drv[ "SC02_DATE" ].ToString();
                                    note.id = IsNull( drv[ "SC02_ID" ] ) ? 0 : Convert.ToInt32( drv[ "SC02_ID" ] );
                                    note.issueNumber = IsNull( drv[ "SC02_CALL" ] ) ? 0 : Convert.ToInt32( drv[ "SC02_CALL" ] );
                                    note.note = IsNull( drv[ "SC02_TEXT" ] ) ? "" : drv[ "SC02_TEXT" ].ToString();
                                    note.sysNote = IsNull( drv[ "SC02_SYSNOTE" ] ) ? 0 : Convert.ToInt32( drv[ "SC02_SYSNOTE" ] );
                                    note.user = IsNull( drv[ "SC02_USER" ] ) ? "" : drv[ "SC02_USER" ].ToString();
                                    issueMatch.notes.Add( note );
                                }
                            }
                        }
                    }

                    // images
                    if( ( includeImages ) && ( issuesWhere.Length > 0 ) ) {
                        // A per-company setting read from db_Data chooses the image source. When
                        // the row is missing or the value is null, images are read from the
                        // database column.
                        var attachInDB = db_Data.ExecuteScalar( @"SELECT SY03_ATTACHINDB FROM SY03 WHERE SY03_CODE='" + companyCode.Replace( "'", "''" ) + "'" );
                        bool imagesInDB = true;
                        if( ( attachInDB != null ) && ( attachInDB != DBNull.Value ) ) {
                            imagesInDB = Convert.ToBoolean( attachInDB );
                        }

                        // Runs one image query for each returned issue.
                        foreach( var issue in issues ) {
                            // The create date is empty only when SC01_DREC was null; such issues
                            // get no image lookup.
                            if( issue.issueCreateDate != "" ) {
                                var dvImages = db_Company.GetDataView( @"
                                SELECT SC01P_ID, SC01P_CALL, SC01P_FILE, SC01P_FILENAME, SC01P_NOTE
                                FROM SC01P
                                WHERE SC01P_CALL=" + issue.issueNumber.ToString(), "SC01P" );

                                if( ( dvImages != null ) && ( dvImages.Count > 0 ) ) {
                                    foreach( DataRowView drv in dvImages ) {
                                        byte[] docAsBytes = null;

                                        // In database mode the bytes come straight from the binary
                                        // column, and rows with a null column are skipped.
                                        if( imagesInDB ) {
                                            if( !IsNull( drv[ "SC01P_FILE" ] ) ) {
                                                docAsBytes = ( byte[] ) drv[ "SC01P_FILE" ];
                                            }
                                        }
                                        else {
                                            // In file mode, SC01P_FILENAME is treated as a path on
                                            // the server. A null path or a file that does not
                                            // exist is skipped silently.
                                            if( !IsNull( drv[ "SC01P_FILENAME" ] ) ) {
                                                if( File.Exists( drv[ "SC01P_FILENAME" ].ToString() ) ) {
                                                    docAsBytes = File.ReadAllBytes( drv[ "SC01P_FILENAME" ].ToString() );
                                                }
                                            }
                                        }
                                        // Rows that produced no bytes add nothing, so an issue's
                                        // images list stays null when none load.
                                        if( docAsBytes != null ) {
                                            if( issue.images == null ) {
                                                issue.images = new List<CSIssueImage>();
                                            }

                                            var image = new CSIssueImage();

                                            image.id = IsNull( drv[ "SC01P_ID" ] ) ? 0 : Convert.ToInt32( drv[ "SC01P_ID" ] );
                                            // The bytes are sent as Base64 text.
                                            image.image = Convert.ToBase64String( docAsBytes );
                                            image.issueNumber = IsNull( drv[ "SC01P_CALL" ] ) ? 0 : Convert.ToInt32( drv[ "SC01P_CALL" ] );
                                            image.note = IsNull( drv[ "SC01P_NOTE" ] ) ? "" : drv[ "SC01P_NOTE" ].ToString();

                                            issue.images.Add( image );
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // get issues history items from the log file
                    if( issuesWhere.Length > 0 ) {
                        // History comes from a per-company log table named after the company code,
                        // with "]" doubled so the name stays inside the brackets; a code "AB"
                        // reads [AB_log]. Only log_type 47 rows for the returned issues are read.
                        // The note starts with the date in style 101 (mm/dd/yyyy), then the last 7
                        // characters of style 100, such as " 2:05PM", then ": " and the log text.
                        var dvIssueLog = db_Company.GetDataView( @"
                            select log_id, log_callid, convert(varchar(50), log_date, 101) + ' ' + right(convert(varchar(32),log_date,100),7) + ': ' + log_notes as note
                            from MELTEREN_LOGGING.dbo.[" + companyCode.Replace( "]", "]]" ) + @"_log] 
                            where log_type=47 and log_callid in (" + issuesWhere + ")", "log" );
                        if( dvIssueLog != null ) {
                            foreach( DataRowView drv in dvIssueLog ) {
                                var issueMatch = issues.Find( issue => issue.issueNumber == Convert.ToInt32( drv[ "LOG_CALLID" ] ) );
                                if( issueMatch != null ) {
                                    var historyItem = new CSIssueHistoryItem();
                                    historyItem.id = IsNull( drv[ "LOG_ID" ] ) ? 0 : Convert.ToInt32( drv[ "LOG_ID" ] );
                                    historyItem.issueNumber = IsNull( drv[ "LOG_CALLID" ] ) ? 0 : Convert.ToInt32( drv[ "LOG_CALLID" ] );
                                    historyItem.note = IsNull( drv[ "NOTE" ] ) ? "" : drv[ "NOTE" ].ToString();
                                    issueMatch.history.Add( historyItem );
                                }
                            }
                        }
                    }

                    // deleted and changed issues
                    string clause = ( issueExceptions == null ) || ( issueExceptions.Count() == 0 ) ? "" : string.Join( "),(", issueExceptions );
                    // string.Join with "),(" and this wrapping turn numbers 12 and 40 into
                    // "(12),(40)". That is the row-value form the temp-table insert below expects.
                    if( clause.Trim().Length > 0 ) {
                        clause = "(" + clause + ")";
                    }
                    if( clause != "" ) {
                        // The first select returns the caller's issues that still exist but are
                        // now assigned to someone else; an unassigned issue counts as different
                        // because of the isnull. In this branch the age check counts days from the
                        // received date, sc01_drec. The second select returns the caller's numbers
                        // that have no sc01 row at all. The first select needs a matching row and
                        // the second needs no match, so no number is returned by both. The temp
                        // table is created and dropped within this one batch.
                        var dvDeletedOrChanged = db_Company.GetDataView( @"
                            declare @user varchar(10) set @user='" + userCode.Replace( "'", "''" ) + @"'

                            create table #temp (id int)
                            insert into #temp values " + clause + @"

                            -- calls in the db but no longer for the given user
                            select sc01_call
                            from sc01
                            inner join #temp on #temp.id=sc01_call
                            where (sc01_dclo is null or (sc01_dclo is not null and datediff(day, sc01_drec, getdate()) <= " + daysOfResolvedIssues.ToString() + @")) and isnull(sc01_uagn,'')<>@user
                            union all
                            -- calls that no longer exist in the db that are in the current list
                            select id as sc01_call
                            from #temp
                            left outer join sc01 on #temp.id=sc01_call
                            where sc01.sc01_call is null

                            drop table #temp", "SC01" );

                        // Each row becomes a stub that has only the issue number and action "D";
                        // every other field keeps its default.
                        if( ( dvDeletedOrChanged != null ) && ( dvDeletedOrChanged.Count > 0 ) ) {
                            foreach( DataRowView drv in dvDeletedOrChanged ) {
                                var issue = new CSIssue();
                                issue.issueNumber = Convert.ToInt32( drv[ "sc01_call" ] );
                                issue.action = "D";
                                issues.Add( issue );
                            }
                        }


                    }

                    // check if an issue the caller already has was resolved or reopened since
                    var resolvedOrChanged = new List<string>();
                    // Runs only when at least one of the caller's entries parsed as an integer.
                    if( ( issueExceptions != null ) && ( issueExceptions.Count() > 0 ) ) {
                        resolvedOrChanged = issueExceptions;
                        // Numbers with no sc01 row do not come back here, so deleted issues
                        // receive only the "D" stub and no "M".
                        var dvCheckResolved = db_Company.GetDataView( @"
                            SELECT SC01_CALL, SC01_DCLO FROM SC01 WHERE SC01_CALL IN(" + string.Join( @",", resolvedOrChanged ) + @")", "SC01" );
                        // compare whether the caller's issue and the stored issue both have a resolved date or both lack one
                        foreach(DataRowView drv in dvCheckResolved ) {
                            var sc01_call = drv[ "SC01_CALL" ].ToString();
                            // Only whether resDate is empty matters below. Its actual value is
                            // never compared with the caller's.
                            var resDate = drv[ "SC01_DCLO" ] == null || drv[ "SC01_DCLO" ] == DBNull.Value ? "" : Convert.ToDateTime( drv[ "SC01_DCLO" ].ToString() ).ToString();

                            // The caller's array is non-null here, because issueExceptions can
                            // hold entries only when it was non-null. Matching compares the raw
                            // text before "~" with SC01_CALL rendered as a string.
                            foreach( var ed in existingIssuesAndResolvedDates ) {
                                var pieces = ed.Split( new string[] { @"~" }, StringSplitOptions.None );
                                var checkCall = pieces[0];
                                if( sc01_call == checkCall ) {
                                    var checkResDate = pieces[1];
                                    // This fires when exactly one side has a resolved date. Caller
                                    // "12~" with a stored close date means the issue was resolved.
                                    // Caller "12~<date>" with no stored close date means it was
                                    // reopened. When both sides have dates, nothing is added, even
                                    // if the dates differ.
                                    if(((checkResDate == "") && (resDate != "")) || ((checkResDate != "") && (resDate == ""))) {
                                        var updateCs = new CSIssue();
                                        updateCs.issueNumber = Convert.ToInt32( sc01_call );
                                        updateCs.action = "M";
                                        // "M" entries carry the close date as "yyyy-MM-dd HH:mm",
                                        // without seconds, or "" when the issue was reopened.
                                        updateCs.issueClosedDate = drv[ "SC01_DCLO" ] == null || drv[ "SC01_DCLO" ] == DBNull.Value ? "" : Convert.ToDateTime( drv[ "SC01_DCLO" ].ToString() ).ToString( "yyyy-MM-dd HH:mm" );
                                        issues.Add( updateCs );
                                    }
                                }
                            }

                        }
                    }
                }
                catch( Exception ex ) {
                    // Records the inputs with the error so the failing call can be reproduced from
                    // the log.
                    var logData = new Hashtable();
                    logData.Add( "companyCode", companyCode );
                    logData.Add( "userCode", userCode );
                    logData.Add( "daysOfResolvedIssues", daysOfResolvedIssues.ToString() );
                    // issueExceptions is never null here; an empty list is logged as "none".
                    if( ( issueExceptions != null ) && ( issueExceptions.Count() > 0 ) ) {
                        string slst = "";
                        foreach( string ie in issueExceptions ) {
                            if( slst != "" ) {
                                slst += ",";
                            }
                            slst += ie.ToString();
                        }
                        logData.Add( "existingIssues", slst );
                    }
                    else {
                        logData.Add( "existingIssues", "none" );
                    }
                    logData.Add( "includeImages", includeImages.ToString() );
                    // This key records the includeNotes flag.
                    logData.Add( "includeHisotry", includeNotes.ToString() );

                    // Logs the full exception text together with the method name and the inputs.
                    Log( ex.ToString(), "GetNewIssues", logData );
                }

                // After an exception, this returns whatever entries were added before the failure.
                return issues;
            }
            else {
                // No exception is thrown to the caller; an unauthorized request is only logged.
                Log( "Invalid Authorization key or no company code.", "GetNewIssues", null );
            }

            // Reached only when authorization failed, so the list is always empty here.
            return issues;
        }
    }
}
