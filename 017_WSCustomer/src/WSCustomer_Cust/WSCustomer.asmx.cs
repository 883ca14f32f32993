/*
 * Exposes token-protected SOAP web methods that read and write customer service issues and return
 * lookup tables for a company. Each method first calls IsAuthorized, passing the company code or
 * "~~" for the company list. Company-specific queries go through db_Company after InitalizeCompDB,
 * and company-independent ones go through db_Data. GetIssue assembles a CSIssue from sc01 with
 * optional sc02 notes, SC01P images marked with add or delete actions against the device's ids,
 * and history log rows. UpdateIssue writes selected sc01 fields, inserts the sent images and
 * notes, and returns their new ids. Most failures are caught and passed to Log with the call's
 * inputs, so callers get an empty, partial, null or -1 result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using MelveZo;
using TxWebService.TxWebBase;

namespace WSCustomer.WSCustomer_Cust
{
    public partial class WS_Cust : TxWebBase
    {
        #region Customer Service

        /// <summary>
        /// Gets one customer service issue based on an existing issue number.
        /// </summary>
        /// <param name="issueNumber">the id of the issue to get</param>
        /// <param name="includeImages">true if images are to be included in the return object</param>
        /// <param name="includeNotes">true if notes are to be included in the return object</param>
        /// <param name="imageIDs">list of ids associated with images that already exist on the device for the given issue</param>
        /// <param name="companyCode">company code</param>
        /// <returns>the requested customer service issue object</returns>
        [SoapHeader("token")]
        [WebMethod(Description="\r\n        <summary>Gets one customer service issue based on an existing issue number.</summary>\r\n        <param name='issueNumber'>the id of the issue to get</param>\r\n        <param name='includeImages'>true if images are to be included in the return object</param>\r\n        <param name='includeNotes'>true if notes are to be included in the return object</param>\r\n        <param name='imageIDs'>list of ids associated with images that already exist on the device for the given issue</param>\r\n        <param name='companyCode'>company code</param>\r\n        <returns>the requested customer service issue object</returns>")]
        public CSIssue GetIssue(string issueNumber, bool includeImages, bool includeNotes, string[] imageIDs, string companyCode)
        {
            // Created before the authorization check so every path returns a non-null object; when
            // the issue is not found or loading fails, its fields keep their defaults.
            CSIssue issue = new CSIssue();

            // An unauthorized call skips all queries, logs, and returns the empty issue.
            if (IsAuthorized(companyCode))
            {
                try
                {
                    // The company database is initialised before any db_Company query below, and
                    // every later query in this method relies on it.
                    InitalizeCompDB(companyCode);
                    // Convert.ToInt32 throws on a non-numeric issue number; the catch below logs
                    // it and the caller gets an empty issue. The parsed integer, not the raw
                    // string, is what the where clauses receive.
                    int callNumber = Convert.ToInt32(issueNumber);
                    // All joins are outer, so an issue lacking a site, service, contact or route
                    // still yields one row with nulls. Style 120 gives 'yyyy-mm-dd hh:mi:ss' text,
                    // and varchar(10) cuts the promise date to 'yyyy-mm-dd'. addr takes number,
                    // prefix, road and direction when the site has a non-blank road, else the
                    // site's address lines, else the customer's. callDesc is 'Unassigned' without
                    // a route, else date - route - description - sequence from rm03, falling back
                    // to sm01.
                    DataView dainfo = db_Company.GetDataView(@"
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
                        where sc01_call=" + callNumber, "SC01");

                    // Only the first returned row is read. With no row, notes, images and history
                    // are never loaded and their lists stay null.
                    if (dainfo != null && dainfo.Count > 0)
                    {
                        DataRowView dr = dainfo[0];
                        // Each field copies one column, putting "" for text and 0 for numbers when
                        // IsNull reports the value as null. DataRowView column lookup ignores case
                        // when no exact match exists, so "SC01_NAME" and "sc01_name" reach the
                        // same column.
                        issue.contactName = (IsNull(dr["SC01_NAME"])) ? "" : dr["sc01_name"].ToString();
                        issue.miscName = (IsNull(dr["SC01_MISC"])) ? "" : dr["SC01_MISC"].ToString();
                        issue.customerNumber = (IsNull(dr["SC01_CUST"])) ? 0 : Convert.ToInt32(dr["SC01_CUST"]);
                        issue.details = (IsNull(dr["SC01_PROB"])) ? "" : dr["SC01_PROB"].ToString();
                        // The three issue dates arrive as text already formatted by the query, not
                        // as DateTime values.
                        issue.issueClosedDate = (IsNull(dr["SC01_DCLO"])) ? "" : dr["sc01_dclo"].ToString();
                        issue.issueCreateDate = (IsNull(dr["SC01_DREC"])) ? "" : dr["SC01_DREC"].ToString();
                        issue.issueModifyDate = (IsNull(dr["SC01_DMOD"])) ? "" : dr["SC01_DMOD"].ToString();
                        issue.issueNumber = (IsNull(dr["SC01_CALL"])) ? 0 : Convert.ToInt32(dr["SC01_CALL"]);
                        issue.issueType = (IsNull(dr["SC01_TYPE"])) ? "" : dr["SC01_TYPE"].ToString();
                        issue.phone = (IsNull(dr["SC01_PHON"])) ? "" : dr["SC01_PHON"].ToString();
                        // Holds only the date part, because the query truncates it to ten
                        // characters.
                        issue.promiseDate = (IsNull(dr["SC01_PDTE"])) ? "" : dr["SC01_PDTE"].ToString();
                        issue.route = (IsNull(dr["SC01_ROUT"])) ? 0 : Convert.ToInt32(dr["SC01_ROUT"]);
                        issue.scheduledCall = (IsNull(dr["SC01_SCHEDULEDCALL"])) ? 0 : Convert.ToInt32(dr["SC01_SCHEDULEDCALL"]);
                        issue.serviceNumber = (IsNull(dr["SC01_SERV"])) ? 0 : Convert.ToInt32(dr["SC01_SERV"]);
                        issue.siteNumber = (IsNull(dr["SC01_SITE"])) ? 0 : Convert.ToInt32(dr["SC01_SITE"]);
                        issue.subject = (IsNull(dr["SC01_CMNT"])) ? "" : dr["SC01_CMNT"].ToString();
                        issue.urgency = (IsNull(dr["SC01_URGN"])) ? "" : dr["SC01_URGN"].ToString();
                        issue.userAssigned = (IsNull(dr["SC01_UAGN"])) ? "" : dr["SC01_UAGN"].ToString();
                        issue.userClosed = (IsNull(dr["SC01_UCLO"])) ? "" : dr["SC01_UCLO"].ToString();
                        issue.userCreated = (IsNull(dr["SC01_UREC"])) ? "" : dr["SC01_UREC"].ToString();
                        issue.userModified = (IsNull(dr["SC01_UMOD"])) ? "" : dr["SC01_UMOD"].ToString();

                        // These come from the query's computed and joined columns. lat and lng are
                        // already 0 from isnull in SQL when the site has no coordinates.
                        issue.address = (IsNull(dr["addr"])) ? "" : dr["addr"].ToString();
                        issue.lat = (IsNull(dr["lat"])) ? 0 : Convert.ToDouble(dr["lat"]);
                        issue.lng = (IsNull(dr["lng"])) ? 0 : Convert.ToDouble(dr["lng"]);
                        issue.city = (IsNull(dr["city"])) ? "" : dr["city"].ToString();
                        issue.custName = (IsNull(dr["cm03_name"])) ? "" : dr["cm03_name"].ToString();
                        issue.siteName = (IsNull(dr["cm04_name"])) ? "" : dr["cm04_name"].ToString();
                        issue.servDesc = (IsNull(dr["servDesc"])) ? "" : dr["servDesc"].ToString();
                        issue.contactEmail = (IsNull(dr["cc01_email"])) ? "" : dr["cc01_email"].ToString();
                        issue.callDesc = (IsNull(dr["callDesc"])) ? "" : dr["callDesc"].ToString();

                        // The list is created even when notes are not requested, so a found issue
                        // returns an empty list rather than null.
                        if (issue.notes == null) issue.notes = new List<CSIssueNote>();
                        if (includeNotes)
                        {
                            // Notes are selected by the same parsed call number. There is no order
                            // by, so they come back in whatever order the database returns.
                            DataView dacomments = db_Company.GetDataView(@"
                                select sc02_id, sc02_call, convert(varchar(50), sc02_date, 120) as sc02_date, sc02_user, sc02_text, sc02_sysnote
                                from sc02
                                where sc02_call = " + callNumber, "SC02");
                            if (dacomments != null)
                            {
                                foreach (DataRowView action in dacomments)
                                {
                                    CSIssueNote note = new CSIssueNote();
                                    note.date = (IsNull(action["SC02_DATE"])) ? "" : action["SC02_DATE"].ToString();
                                    note.id = (IsNull(action["SC02_ID"])) ? 0 : Convert.ToInt32(action["SC02_ID"]);
                                    note.issueNumber = (IsNull(action["SC02_CALL"])) ? 0 : Convert.ToInt32(action["SC02_CALL"]);
                                    note.note = (IsNull(action["SC02_TEXT"])) ? "" : action["SC02_TEXT"].ToString();
                                    // The bit column converts to 0 or 1.
                                    note.sysNote = (IsNull(action["SC02_SYSNOTE"])) ? 0 : Convert.ToInt32(action["SC02_SYSNOTE"]);
                                    note.user = (IsNull(action["SC02_USER"])) ? "" : action["SC02_USER"].ToString();
                                    issue.notes.Add(note);
                                }
                            }
                        }

                        // Like notes, the image list exists for every found issue, even when
                        // images are not requested.
                        if (issue.images == null) issue.images = new List<CSIssueImage>();
                        if (includeImages)
                        {
                            // The per-company SY03 setting chooses between blobs in SC01P_FILE and
                            // files named by SC01P_FILENAME. Quotes in the code are doubled for
                            // the literal. A missing row or null value leaves attachToDB at true.
                            object objAttachInDB = db_Data.ExecuteScalar("SELECT SY03_ATTACHINDB FROM SY03 WHERE SY03_CODE='" + companyCode.Replace("'", "''") + "'");
                            bool attachToDB = true;
                            if (objAttachInDB != null && objAttachInDB != DBNull.Value)
                                attachToDB = Convert.ToBoolean(objAttachInDB);

                            string sqlExtra = "";
                            // Images the device already holds are excluded, so only missing ones
                            // are sent. Example: imageIDs {"5","9"} gives " and sc01p_id not in
                            // (5,9)". A non-numeric id makes Convert.ToInt32 throw, which ends
                            // loading in the catch.
                            if (imageIDs != null && imageIDs.Count() > 0)
                                sqlExtra = " and sc01p_id not in (" + string.Join(",", imageIDs.Select(imageID => Convert.ToInt32(imageID))) + ")";

                            // issue.issueNumber was just read from the sc01 row, so it equals
                            // callNumber.
                            DataView davImages = db_Company.GetDataView(@"
                                SELECT SC01P_ID, SC01P_CALL, SC01P_FILE, SC01P_FILENAME, SC01P_NOTE
                                FROM SC01P
                                WHERE SC01P_CALL=" + issue.issueNumber.ToString() + " " + sqlExtra, "SC01P");
                            if (davImages != null && davImages.Count > 0)
                            {
                                foreach (DataRowView drImage in davImages)
                                {
                                    // Stays null when the blob is null, or when the file name is
                                    // null or no such file exists; such rows are skipped and
                                    // produce no image.
                                    byte[] attachment = null;
                                    if (attachToDB)
                                    {
                                        if (!IsNull(drImage["SC01P_FILE"]))
                                            attachment = (byte[])drImage["SC01P_FILE"];
                                    }
                                    else
                                    {
                                        // The path is checked and read on the web server's own
                                        // file system.
                                        if (!IsNull(drImage["SC01P_FILENAME"]) && System.IO.File.Exists(drImage["SC01P_FILENAME"].ToString()))
                                            attachment = System.IO.File.ReadAllBytes(drImage["SC01P_FILENAME"].ToString());
                                    }

                                    if (attachment != null)
                                    {
                                        CSIssueImage image = new CSIssueImage();
                                        image.id = (IsNull(drImage["SC01P_ID"])) ? 0 : Convert.ToInt32(drImage["SC01P_ID"]);
                                        // The bytes are sent as Base64 text inside the SOAP
                                        // response.
                                        image.image = Convert.ToBase64String(attachment);
                                        image.issueNumber = (IsNull(drImage["SC01P_CALL"])) ? 0 : Convert.ToInt32(drImage["SC01P_CALL"]);
                                        image.note = (IsNull(drImage["SC01P_NOTE"])) ? "" : drImage["SC01P_NOTE"].ToString();
                                        image.action = "A"; //new to device, add it
                                        issue.images.Add(image);
                                    }
                                }
                            }

                            //deleted images
                            if (imageIDs != null && imageIDs.Count() > 0)
                            {
                                // Finds which of the device's image ids still exist in SC01P; any
                                // id the device sent that is no longer found comes back with
                                // action "D". Example: device sends {"5","9"} and only row 5
                                // exists, so 9 is returned for deletion.
                                List<string> devImageList = new List<string>();
                                DataView davImageIDs = db_Company.GetDataView("SELECT SC01P_ID FROM SC01P WHERE sc01p_id in (" + string.Join(",", imageIDs.Select(imageID => Convert.ToInt32(imageID))) + ")", "SC01p");
                                if (davImageIDs != null && davImageIDs.Count > 0)
                                {
                                    foreach (DataRowView drID in davImageIDs)
                                    {
                                        // Ids are compared as strings, so a device id such as "05"
                                        // does not match "5". Except also drops duplicates, so
                                        // each missing id is returned once.
                                        devImageList.Add(drID["sc01p_id"].ToString());
                                    }
                                }
                                // Parses each id with Convert.ToInt32, which already succeeded in
                                // the id queries above.
                                List<string> toDelete = imageIDs.ToList<string>().Except(devImageList).ToList<string>();
                                foreach (string id in toDelete)
                                {
                                    CSIssueImage image = new CSIssueImage();
                                    image.action = "D"; //remove from device
                                    image.id = Convert.ToInt32(id);
                                    issue.images.Add(image);
                                }
                            }
                        }


                        // History is loaded for every found issue, regardless of includeNotes or
                        // includeImages.
                        if (issue.history == null) issue.history = new List<CSIssueHistoryItem>();
                        // Reads the company's own log table in a separate logging database, named
                        // by the company code plus "_log", with ']' doubled inside the brackets.
                        // Style 101 gives mm/dd/yyyy, and the last seven characters of style 100
                        // give the time such as "10:05PM", followed by ": " and the log text.
                        DataView dalogs = db_Company.GetDataView(@"
                            select log_id, log_callid, convert(varchar(50), log_date, 101) + ' ' + right(convert(varchar(32),log_date,100),7) + ': ' + log_notes as note
                            from MELTEREN_LOGGING.dbo.[" + companyCode.Replace("]", "]]") + @"_log] 
                            where log_type=47 and log_callid=" + callNumber.ToString(), "log");
                        if (dalogs != null && dalogs.Count > 0)
                        {
                            foreach (DataRowView dlog in dalogs)
                            {
                                CSIssueHistoryItem chi = new CSIssueHistoryItem();
                                // These columns are converted without null checks; a null id or
                                // call id raises an exception that the catch below logs.
                                chi.id = Convert.ToInt32(dlog["LOG_ID"]);
                                chi.issueNumber = Convert.ToInt32(dlog["LOG_CALLID"]);
                                chi.note = dlog["NOTE"].ToString();
                                issue.history.Add(chi);
                            }
                        }
                    }
                }
                catch (Exception girex)
                {
                    // Gathers the inputs for Log; image ids are joined with commas, or recorded as
                    // "none" when absent.
                    Hashtable pars = new Hashtable();
                    pars.Add("companyCode", companyCode);
                    pars.Add("issueNumber", issueNumber);
                    if (imageIDs != null && imageIDs.Count() > 0)
                    {
                        string ids = "";
                        foreach (string id in imageIDs)
                        {
                            if (ids != "")
                                ids += ",";
                            ids += id.ToString();
                        }
                        pars.Add("imageIDs", ids);
                    }
                    else
                        pars.Add("imageIDs", "none");
                    pars.Add("includeImages", includeImages.ToString());
                    pars.Add("includeNotes", includeNotes.ToString());
                    Log(girex.ToString(), "GetIssue", pars);
                }

                // Returned even after an exception, so fields and lists filled before the failure
                // reach the caller.
                return issue;
            }
            Log("Invalid Authorization key or no company code.", "GetIssue", null);
            return issue;
        }


        /// <summary>
        /// Updates the issue that was passed in, populate issuenumber, promisedate, userAssigned,
        ///    userModified, dateModified, userClosed, dateClosed, images and notes - Returns an object populated with ids for the new images and notes
        /// </summary>
        /// <param name="issue">the issue object that will update the database</param>
        /// <param name="companyCode">company code</param>
        /// <returns>the issue that was passed in with updated image and note ids</returns>
        [SoapHeader("token")]
        [WebMethod(Description="\r\n        <summary>Updates the issue that was passed in, populate issuenumber, promisedate, userAssigned,\r\n           userModified, dateModified, userClosed, dateClosed, images and notes - Returns an object populated with ids for the new images and notes\r\n        </summary>\r\n        <param name='issue'>the issue object that will update the database</param>\r\n        <param name='companyCode'>company code</param>\r\n        <returns>the issue that was passed in with updated image and note ids</returns>")]
        public CSIssue UpdateIssue(CSIssue issue, string companyCode)
        {
            // The returned object carries only the issue number and the image and note id pairs,
            // not the other issue fields.
            CSIssue returnIssue = new CSIssue();

            if (IsAuthorized(companyCode))
            {
                try
                {
                    InitalizeCompDB(companyCode);
                    // Echoes the client's issue number, so the caller can match the response to
                    // its request.
                    returnIssue.issueNumber = issue.issueNumber;
                    returnIssue.images = new List<CSIssueImage>();
                    returnIssue.notes = new List<CSIssueNote>();

                    // Empty or null strings become SQL null and overwrite the stored value, so
                    // clients must send the current value of every field they want to keep. Dates
                    // are parsed with Convert.ToDateTime using the server's culture, and an
                    // unparseable one throws before the update runs. ToShortDateString drops the
                    // time from the promise date.
                    string sql = @"
                        declare @issueNumber int set @issueNumber = " + issue.issueNumber + @"
                        declare @promiseDate smalldatetime set @promiseDate = " + (issue.promiseDate == null || issue.promiseDate == "" ? "null" : "'" + Convert.ToDateTime(issue.promiseDate).ToShortDateString() + "'") + @"
                        declare @userAssigned varchar(40) set @userAssigned = " + (issue.userAssigned == null || issue.userAssigned == "" ? "null" : "'" + issue.userAssigned.Replace("'", "''") + "'") + @"
                        declare @userModified varchar(40) set @userModified = " + (issue.userModified == null || issue.userModified == "" ? "null" : "'" + issue.userModified.Replace("'", "''") + "'") + @"
                        declare @dateModified smalldatetime set @dateModified = " + (issue.issueModifyDate == null || issue.issueModifyDate == "" ? "null" : "'" + Convert.ToDateTime(issue.issueModifyDate).ToString() + "'") + @"
                        declare @userClosed varchar(40) set @userClosed = " + (issue.userClosed == null || issue.userClosed == "" ? "null" : "'" + issue.userClosed.Replace("'", "''") + "'") + @"
                        declare @dateClosed smalldatetime set @dateClosed = " + (issue.issueClosedDate == null || issue.issueClosedDate == "" ? "null" : "'" + Convert.ToDateTime(issue.issueClosedDate).ToString() + "'") + @"

                        update sc01 set sc01_pdte=@promiseDate,sc01_uagn=@userAssigned,sc01_umod=@userModified,sc01_dmod=@dateModified,
                            sc01_uclo=@userClosed,sc01_dclo=@dateClosed
                        where sc01_call = @issueNumber";

                    // The sc01 update is sent before any insert, so a failure while saving images
                    // or notes leaves this change in place.
                    db_Company.ExecuteSqlNonQuery(sql);

                    //save new images, and send the images ids back in the return object
                    if (issue.images != null && issue.images.Count > 0)
                    {
                        // Every image in the list is inserted, whatever its action. The row uses
                        // image.issueNumber, not the issue's number.
                        foreach (CSIssueImage image in issue.images)
                        {
                            // The @file and @name placeholders are left in the SQL for SaveImage,
                            // which receives the Base64 image and returns the new id. A null note
                            // makes Replace throw, which ends the loop in the catch.
                            string insertSql = @"INSERT INTO SC01P(SC01P_CALL,SC01P_NOTE,SC01P_FILE,SC01P_FILENAME) VALUES(" + image.issueNumber.ToString() + @",'" + image.note.Replace("'", "''") + "', @file, @name)";
                            int id = SaveImage(companyCode, image.image, insertSql, false);

                            // Pairs the client's id with the database id in updatedID, so the
                            // device can rename its local image.
                            CSIssueImage retImage = new CSIssueImage();
                            retImage.id = image.id;
                            retImage.updatedID = id;
                            returnIssue.images.Add(retImage);
                        }
                    }


                    if(issue.notes != null && issue.notes.Count > 0)
                    {
                        foreach (CSIssueNote note in issue.notes)
                        {
                            // Null or empty date, user and text are stored as null. sysNote is
                            // cast to bit, so any nonzero value becomes 1. scope_identity returns
                            // the new sc02 row id.
                            string insertSql = @"
                                declare @issueNumber int set @issueNumber = " + note.issueNumber + @"
                                declare @date smalldatetime set @date = " + (note.date == null || note.date == "" ? "null" : "'" + Convert.ToDateTime(note.date).ToString() + "'") + @"
                                declare @user varchar(40) set @user = " + (note.user == null || note.user == "" ? "null" : "'" + note.user.Replace("'", "''") + "'") + @"
                                declare @note varchar(max) set @note = " + (note.note == null || note.note == "" ? "null" : "'" + note.note.Replace("'", "''") + "'") + @"
                                declare @sysNote bit set @sysNote = cast(" + note.sysNote.ToString() + @" as bit)

                                insert into sc02(sc02_call,sc02_date,sc02_user,sc02_text,sc02_sysnote)
                                values(@issueNumber,@date,@user,@note,@sysNote)
                                select scope_identity()";

                            // Falls back to the client's id when no identity comes back, in which
                            // case updatedID equals id.
                            int id = note.id;
                            object retObj = db_Company.ExecuteScalar(insertSql);
                            if (retObj != null && retObj != DBNull.Value)
                                id = Convert.ToInt32(retObj);

                            CSIssueNote retNote = new CSIssueNote();
                            // Uses the parent issue's number, while the insert used
                            // note.issueNumber.
                            retNote.issueNumber = issue.issueNumber;
                            retNote.id = note.id;
                            retNote.updatedID = id;
                            returnIssue.notes.Add(retNote);
                        }
                    }


                }
                catch (Exception sciex)
                {
                    // Only the company and issue number are logged. Notes and images saved before
                    // the failure still appear in returnIssue.
                    Hashtable pars = new Hashtable();
                    pars.Add("companyCode", companyCode);
                    pars.Add("issueNumber", issue.issueNumber);
                    Log(sciex.ToString(), "UpdateIssue", pars);
                }
            }
            else
            {
                Log("Invalid Authorization key or no company code.", "UpdateIssue", null);
            }

            return returnIssue;
        }

        /// <summary>
        /// Adds a note to an existing issue and returns the ID generated for the note.
        /// </summary>
        /// <param name="note">the note object to save to the haul-it database</param>
        /// <param name="companyCode">company code</param>
        /// <returns>the id generated by the haul-it database for the note</returns>
        [SoapHeader("token")]
        [WebMethod(Description="\r\n        <summary>Adds a note to an existing issue and returns the ID generated for the note.</summary>\r\n        <param name='note'>the note object to save to the haul-it database</param>\r\n        <param name='companyCode'>company code</param>\r\n        <returns>the id generated by the haul-it database for the note</returns>")]
        public int AddNote(CSIssueNote note, string companyCode)
        {
            // -1 is returned when unauthorized, when the insert fails, or when no identity is
            // returned.
            int id = -1;
            if (IsAuthorized(companyCode))
            {
                try
                {
                    InitalizeCompDB(companyCode);
                    // The date string is passed as a quoted literal for SQL Server to convert. A
                    // null date, user or note makes Replace throw, which the catch below logs
                    // before -1 is returned. sysNote is written as its integer text.
                    string sql = @"
                        insert into sc02(sc02_call,sc02_date,sc02_user,sc02_text,sc02_sysnote)
                        values(" + note.issueNumber.ToString() + @",'" + note.date.Replace("'", "''") + @"','" + note.user.Replace("'", "''") + @"','" + note.note.Replace("'", "''") + @"'," + note.sysNote.ToString() + ") SELECT SCOPE_IDENTITY() ";
                    
                    object retObj = db_Company.ExecuteScalar(sql);
                    if(retObj != null && retObj != DBNull.Value)
                        id = Convert.ToInt32(retObj);
                }
                catch(Exception an)
                {
                    Hashtable pars = new Hashtable();
                    pars.Add("companyCode", companyCode);
                    // Logs the client's note id under the key "note".
                    pars.Add("note", note.id);
                    Log(an.ToString(), "AddNote", pars);
                }
            }
            else
                Log("Invalid Authorization key or no company code.", "AddNote", null);
            return id;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Returns a list of companies found in SY03.
        /// </summary>
        /// <returns>A table filled with the companies requested.
        ///     <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        ///         <item><term>CODE</term><description>Company Code</description></item>
        ///         <item><term>NAME</term><description>Company Name</description></item>
        ///     </list>
        /// </returns>
        [SoapHeader("token")]
        [WebMethod(MessageName="WS_GETCOMPANIES",Description="\r\n        <summary>Returns a list of companies found in SY03.</summary>\r\n        <returns>A table filled with the companies requested.\r\n            <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>\r\n                <item><term>CODE</term><description>Company Code</description></item>\r\n                <item><term>NAME</term><description>Company Name</description></item>\r\n            </list>\r\n        </returns>")]
        public DataTable WS_GETCOMPANIES()
        {
            // Stays null when unauthorized or when the query fails.
            DataTable retTable = null;
            // Passes "~~" in place of a company code, and InitalizeCompDB is not called; the query
            // uses db_Data.
            if (IsAuthorized("~~"))
            {
                try
                {
                    // Keeps only companies whose SY03_HWR starts with 1, sorted by name. The table
                    // also carries SY03_HWR as a third column.
                    DataView daComps = db_Data.GetDataView(@"
                        select sy03_code as [CODE], sy03_name as [NAME], SY03_HWR 
                        from SY03 
                        where substring(SY03_HWR,1,1) = 1 
                        order by sy03_name", "SY03");

                    // Returns the table the view wraps.
                    if (daComps != null && daComps.Table != null)
                        retTable = daComps.Table;
                }
                catch (Exception gcex)
                {
                    Log(gcex.ToString(), "WS_GETCOMPANIES", null);
                }
            }
            else
            {
                Log("Invalid Authorization key.", "WS_GETCOMPANIES", null);
            }
            return retTable;
        }

        /// <summary>
        /// Returns a datatable containing data for a MELTEREN code table depending on the tableName parameter.
        /// </summary>
        /// <param name="tableName">Name of the table: LM01, LM04, RM04, TR01, CD18, CD22, CD04, CM12, LM05</param>
        /// <param name="companyCode">Company the vehicle belongs to.</param>
        /// <returns>
        /// A datatable filled with the fields from the requested table.  The columns in the table
        /// vary depending on the table returned.
        /// </returns>
        [SoapHeader("token")]
        [WebMethod(Description="\r\n        <summary>Returns a datatable containing data for a MELTEREN code table depending on the tableName parameter.</summary>\r\n        <param name='tableName'>Name of the table: LM01, LM04, RM04, TR01, CD18, CD22, CD04, CM12, LM05</param>\r\n        <param name='companyCode'>Company the vehicle belongs to.</param>\r\n        <returns>\r\n            A datatable filled with the fields from the requested table.  The columns in the table\r\n            vary depending on the table returned.\r\n        </returns>")]
        public DataTable WS_GETLIST(string tableName, string companyCode)
        {
            // The result stays null for table names without a query, on failure, or when
            // unauthorized.
            DataTable retTable = null;
            if (IsAuthorized(companyCode))
            {
                // Runs outside the try, as does tableName.ToUpper, so errors there reach the SOAP
                // caller instead of Log; tableName must not be null.
                InitalizeCompDB(companyCode);

                string sql = "";
                // Matching ignores case, and only CD18, CD04, CD19 and CM12 have queries. Any
                // other name leaves sql empty and returns null without logging.
                switch (tableName.ToUpper())
                {
                    case "CD18":
                        sql = "select cd18_code as CODE, cd18_desc as [DESCRIPTION] from cd18 where cd18_active = 1";
                        break;
                    case "CD04":
                        sql = "select CD04_CODe as CODE, cd04_DESC as [DESCRIPTION], CD04_TYPE as [TYPE] from cd04 where cd04_active=1";
                        break;
                    case "CD19":
                        sql = @"SELECT CD19_CODE AS CODE, CD19_DESC AS [DESCRIPTION] FROM CD19 WHERE CD19_ACTIVE=1";
                        break;
                    case "CM12":
                        // Only units P, S and V are listed, and the description column is named
                        // NAME rather than DESCRIPTION.
                        sql = @"SELECT CM12_CODE AS CODE, CM12_DESC AS [NAME] 
                                FROM CM12 
                                WHERE CM12_ACTIVE=1 AND CM12_UNIT IN ('P','S','V')";
                        break;
                    default:
                        break;
                }

                if (sql != "")
                {
                    DataView davList = null;
                    try
                    {
                        // The static Database.showErrorMessage flag is set to false before the
                        // query.
                        Database.showErrorMessage = false;
                        davList = db_Company.GetDataView(sql, "TEMP");
                    }
                    catch (Exception wglex)
                    {
                        Hashtable pars = new Hashtable();
                        pars.Add("tableName", tableName);
                        pars.Add("companyCode", companyCode);
                        Log(wglex.ToString(), "WS_GETLIST", pars);

                    }
                    // davList stays null after a failed query, so retTable stays null too.
                    if (davList != null && davList.Table != null)
                        retTable = davList.Table;
                }
            }
            else
            {
                Log("Invalid Authorization key or no company code.", "WS_GETLIST", null);
            }
            return retTable;
        }

        /// <summary>
        /// Determine which activities have rates based on cust-site-service
        /// </summary>
        /// <param name="companyCode">company code</param>
        /// <param name="cust">customer number</param>
        /// <param name="site">site number</param>
        /// <param name="serv">service number</param>
        /// <returns>a datatable containing activity codes and if that code has a rate for the given cust/site/service
        ///     <list type='table'>
        ///         <listheader><term>Value</term><description>Description</description></listheader>
        ///         <item><term>CM12_CODE</term><description>Activity Code</description></item>
        ///         <item><term>BLUE</term><description>1 if the code has a rate, 0 if it doesn't</description></item>
        ///     </list>
        /// </returns>
        [SoapHeader("token")]
        [WebMethod(Description="\r\n        <summary>Determine which activities have rates based on cust-site-service</summary>\r\n        <param name='companyCode'>company code</param>\r\n        <param name='cust'>customer number</param>\r\n        <param name='site'>site number</param>\r\n        <param name='serv'>service number</param>\r\n        <returns>a datatable containing activity codes and if that code has a rate for the given cust/site/service\r\n            <list type='table'>\r\n                <listheader><term>Value</term><description>Description</description></listheader>\r\n                <item><term>CM12_CODE</term><description>Activity Code</description></item>\r\n                <item><term>BLUE</term><description>1 if the code has a rate, 0 if it doesn't</description></item>\r\n            </list>\r\n        </returns>")]
        public DataTable ColorActivities(string companyCode, int cust, int site, int serv)
        {
            // Stays null when unauthorized or when the query fails.
            DataTable retTable = null;
            if (IsAuthorized(companyCode))
            {
                try
                {
                    // The company database is initialised before the rate query uses db_Company.
                    InitalizeCompDB(companyCode);

                    DataView davActivities = null;
                    // Lists every CM12 code with unit P, S or V, without an active filter. Each is
                    // joined to the rates in CM19 for this customer, site and service whose
                    // effective date is not after now. DISTINCT on customer and activity gives at
                    // most one match per code. Example: an activity with three CM19 rows, two
                    // already effective, appears once with BLUE=1, and one with none appears with
                    // BLUE=0.
                    string sqlYellow = @"
                        SELECT CM12_CODE, CASE WHEN CM19_CUST IS NOT NULL THEN 1 ELSE 0 END AS BLUE
                        FROM CM12
                        LEFT OUTER JOIN (   SELECT DISTINCT CM19_CUST, CM19_ACTV 
                                            FROM CM19 
                                            WHERE CM19_CUST=" + cust.ToString() + " AND CM19_SITE=" + site.ToString() + " AND CM19_SERV=" + serv.ToString() + @"
                                                AND CM19_EFFD <= GETDATE()
                                        )CM19 ON CM12_CODE=CM19_ACTV
                        WHERE CM12_UNIT IN ('P','S','V')";

                    // The static Database.showErrorMessage flag is set to false before running the
                    // query.
                    Database.showErrorMessage = false;

                    davActivities = db_Company.GetDataView(sqlYellow, "TEMP");
                    

                    // Returns the table the view wraps, or leaves null if nothing came back.
                    if (davActivities != null && davActivities.Table != null)
                        retTable = davActivities.Table;
                }
                catch (Exception cAex)
                {
                    // Logs the numeric inputs as strings along with the company code.
                    Hashtable pars = new Hashtable();
                    pars.Add("companyCode", companyCode);
                    pars.Add("cust", cust.ToString());
                    pars.Add("site", site.ToString());
                    pars.Add("serv", serv.ToString());
                    Log(cAex.ToString(), "ColorActivities", pars);
                }
            }
            else
            {
                Log("Invalid Authorization key or no company code.", "ColorActivities", null);
            }
            return retTable;
        }

        #endregion
    }
}
