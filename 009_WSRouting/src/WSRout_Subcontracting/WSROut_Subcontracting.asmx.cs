/*
 * Exposes three SOAP operations over a set of company databases listed in SY03, and each one first
 * checks the caller with IsAuthorized. SetUpSubcontractingEnvironment must run first. It creates
 * the HAULER_COMPANY linking table, a subcontracting table in each qualifying company database,
 * the sp_syncsubcontractingtables procedure, and a SQL Server Agent job that runs that procedure
 * on a timed schedule. The procedure fills each subcontracting table from rm03 and sm01 work,
 * keeps earlier values of key fields to derive status codes, and clears DOWNLOADED whenever a row
 * changes. GetSubcontractingWork returns a hauler's rows with DOWNLOADED 0 and then sets them to
 * 1, so a row is normally handed out once per change, and GetImages turns the image IDs those rows
 * carry into bytes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using TxWebService.TxWebBase;


namespace WSRouting.WSRout_Subcontracting
{
    /// <summary>
    /// Derives from TxWebBase, which supplies db_Data, IsAuthorized, the token header field and the
    /// SubcontractingRefreshDays and subcontractingInterval settings that are pasted into the SQL
    /// built here.
    /// </summary>
    [WebService(Namespace = "http://www.vendor.example", Description = "Web service that returns subcontracting work", Name = "WS_Subcontracting")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class WS_Subcontracting : TxWebService.TxWebBase.TxWebBase
    {

        /// <summary>
        /// Builds the sync environment in a fixed order: the linking table, each company's table
        /// and its linking rows, the stored procedure, then the Agent job that calls it. The job
        /// step names the procedure, so the procedure must exist before the job first fires. A
        /// failing step is logged and rethrown as a SOAP server fault, which stops the later steps,
        /// while earlier steps stay done. Every step either checks for existing objects or replaces
        /// them, so the method can be rerun to pick up new companies or new setting values.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = @"<summary>Sets up the subcontracting environment. Including creating necessary tables
            in each databse, creating the necessary stored procedures to maintain the tables and to create the sql server job
            that runs the stored procedure on a regular interval</summary>
        <returns>true upon success</returns>")]
        public Boolean SetUpSubcontractingEnvironment()
        {
            // The token header is checked before any SQL runs, and a failed check ends the call
            // with a server fault.
            if (!this.IsAuthorized("~~"))
            {
                throw new SoapException("Authentication Failed", SoapException.ServerFaultCode);
            }

            #region create linking table

            // HAULER_COMPANY maps each hauler ID to the two-character company code it has work in.
            // CHECKDATE records the day the row was built, and GetSubcontractingWork reads it to
            // decide whether the table must be rebuilt.
            string createLinkingTable = @"
                if not exists (select * from information_schema.tables where table_name='HAULER_COMPANY')
                begin
                    create table HAULER_COMPANY (
                        HAULERID VARCHAR(20) NOT NULL,
                        COMPANY VARCHAR(2) NOT NULL,
                        CHECKDATE DATE NOT NULL
                    ) on [primary]
                end";
            try
            {
                db_Data.ExecuteSqlNonQuery(createLinkingTable);
            }
            catch (Exception ex)
            {
                // The full exception text goes to the log, while the caller sees only a short
                // message with the inner exception attached.
                Log("error creating linking table: " + ex.ToString(), "setupsubcontractingenvironment");
                throw new SoapException("Error creating linking table", SoapException.ServerFaultCode, ex);
            }

            #endregion

            #region create tables

            // Only companies whose SY03_HWR starts with '1' are set up. The inner join to
            // sysdatabases also drops any row whose SY03_DB names a database that does not exist
            // on this server.
            DataView dvCompanys = this.db_Data.GetDataView(@"
                SELECT SY03_DB, sy03_code 
                FROM SY03 
                INNER JOIN master.sys.sysdatabases ON name = SY03_DB
                WHERE SY03_HWR LIKE '1%'", "SY03");

            string db, code, createSubcontractingTable;
            // For each company the table is created first and its haulers are added to
            // HAULER_COMPANY second. A failure in either step throws and ends the loop, and the
            // companies already handled stay in place.
            foreach (DataRowView drv in dvCompanys)
            {
                db = drv["sy03_db"].ToString();
                code = drv["sy03_code"].ToString();

                // The use statement switches the batch to the company database so the table is
                // created there. Columns ending in _LAST hold the value seen on an earlier sync
                // pass, and the procedure compares them with fresh values to pick a minor status
                // code. DOWNLOADED starts at 0, so new rows come back from the next
                // GetSubcontractingWork call.
                createSubcontractingTable = @"
                    use " + db + @";
                    
                    if not exists (select * from information_schema.tables where table_name='subcontracting')
                    begin
	                    -- create table
	                    create table subcontracting (
		                    CALLIMAGE varchar(500) null, --ID~COMPANYCODE,ID~COMPANYCODE
                            CALLIMAGE_LAST varchar(500) null, -- last callimage
		                    DISPOSALIMAGE varchar(500) null, -- ID~COMPANYCODE, ID~COMPANYCODE
                            DISPOSALIMAGE_LAST VARCHAR(500) NULL, -- LAST DISPOSAL IMAGE
		                    PONUM varchar(400) null, -- cm05_ponum
		                    TONNAGE decimal(18,2) null, -- WEIGHT lm02_dqty
                            TONNAGE_LAST DECIMAL(18,2) NULL, -- LAST WEIGHT
		                    STARTTIME smalldatetime null, -- TICKET OR CALL START?
		                    ENDTIME smalldatetime null, -- TICKET OR CALL END?
		                    WORKORDERID varchar(400) null, -- PO NUMB FOR CALL-INS, (SM01 OR RM03) REFERENCE FIELD FOR ROUTED WORK
		                    VENDORCODE varchar(20) null, -- BROKER HAULER ID
		                    BROKERACCOUNT varchar(50) null, -- STOREID
		                    ISSCHEDULED bit default 0 not null,
		                    STATUS_MAJOR varchar(10) null, -- 1,2,3,4
                            STATUS_MAJOR_LAST varchar(10) null, -- the major status when the call was last downloaded
                            STATUS_MINOR varchar(10) null, -- A,B,C,D,E,F,G,H,N -> N = no change
		                    MATERIAL varchar(80) null, -- MATERIAL DESCRIPTION
		                    EQUIPMENTTYPE varchar(80) null, -- CONTAINER NUMBER
		                    VOLUME VARCHAR(100) NULL, -- CONTAINER VOLUME W/UOM
		                    VOLUMEUOM VARCHAR(2) NULL, -- CONTAINER UOM
		                    JOBNUMBER INT NULL, -- WO NUMBER (SM01 OR RM03)
		                    CUSTOMERID varchar(100) NULL, -- cust-site-serv
		                    BROKERCODE INT NULL, -- BK01_ID BROKER ID
		                    SERVICECODE VARCHAR(20) NULL, -- cm05_type
		                    STATUSDESCRIPTION_MAJOR VARCHAR(100) NULL, -- DESCRIPTION THAT GOES WITH THE STATUS CODE
                            STATUSDESCRIPTION_MINOR VARCHAR(100) null,
		                    SERVICEDATE SMALLDATETIME NULL, -- SM01 OR RM03_DATE
		                    REASON VARCHAR(40) NULL, -- blank
		                    EQUIPMENTDESCRIPTION VARCHAR(200) NULL, -- CONTAINER DESCRIPTION
		                    UPDATEREF INT NOT NULL, -- RM03_LOGID, SM01_LOGID
                            [TABLE] varchar(10) null, -- origin table, for comparing status changes
                            [ROUTE] INT NULL, -- ROUTE
                            [ROUTE_LAST] INT NULL, -- LAST ROUTE
                            [ACTIVITY] VARCHAR(2) NULL, -- ACTIVITY
                            [ACTIVITY_LAST] VARCHAR(2) NULL, -- LAST ACTIVITY
                            TICKETNUMBER VARCHAR(20) NULL, -- DISPOSL TICKET NUMBER
                            TICKETNUMBER_LAST VARCHAR(20) NULL, -- LAST DISPOSAL TICKET NUMBER
                            [RM03A_STIM] DATETIME NULL,
                            [RM03_TFIN] DATETIME NULL,
                            rm03_tfin_last datetime null,
                            DOWNLOADED bit not null default 0 -- sets whether or not this record has been downloaded by the caller yet.
	                    ) on [primary]
                    end ";

                try
                {
                    this.db_Data.ExecuteSqlNonQuery(createSubcontractingTable);
                }
                catch (Exception ex)
                {
                    Log("error creating subcontracting table:" + ex.ToString(), "setupsubcontractingenvironment");
                    throw new SoapException("Error creating subcontracting table.", SoapException.ServerFaultCode, ex);
                }

                // Adds one row per distinct bk01_hid that has at least one cm03 customer brokered
                // to it with a non-empty store ID. The store ID comes from cm04 when cm03_billto
                // is 3 and from cm03 otherwise. The join back to hauler_company with haulerid is
                // null skips pairs already present, so rerunning setup adds no duplicates.
                // hauler_company and sy03 use three-part names because the batch has switched to
                // the company database.
                string populateLinkTable = @"
                    use " + db + @";
                    
                    insert into melteren_data.dbo.hauler_company (haulerid, company, checkdate)
                    select distinct bk01_hid,'" + code + @"', convert(Date,getdate())
                    from bk01
                    left outer join cm03 on cm03_broke=bk01_id
                    left outer join cm04 on cm04_cust=cm03_cust
                    left outer join melteren_data.dbo.hauler_company on haulerid=bk01_hid and company='" + code + @"'
                    left outer join melteren_data.dbo.sy03 on sy03_code='" + code + @"'
                    where sy03_hwr like '1%' and haulerid is null and cm03_cust is not null
                       and case when cm03_billto=3 then isnull(cm04_storedid,'') else isnull(cm03_storedid,'') end <> ''";

                try
                {
                    this.db_Data.ExecuteSqlNonQuery(populateLinkTable);
                }
                catch (Exception ex)
                {
                    Log("error populating linking table: " + ex.ToString(), "setupsubcontractingenvironment");
                    throw new SoapException("error populating linking table", SoapException.ServerFaultCode, ex);
                }
            }

            #endregion

            #region create stored proc

            // The procedure walks a cursor over the company databases named in HAULER_COMPANY. For
            // each one it runs a dynamic batch through sp_executesql, with the company code bound
            // as @compcode, which the batch embeds in image IDs. The batch is a T-SQL string
            // literal, so every single quote inside it is doubled, and any literal added there
            // must be doubled too. SubcontractingRefreshDays is pasted in when the procedure is
            // created, so a new value takes effect only after setup runs again. Each pass gathers
            // rm03 and sm01 rows dated after that cutoff and deletes rows whose SERVICEDATE is
            // over 30 days old.
            string createProc = @"
                    create procedure sp_syncsubcontractingtables as

                    DECLARE  @DBName  nvarchar (100)
                    declare @code nvarchar(2)
                    DECLARE  @SQL2  nvarchar(max)
                    
                    DECLARE DBCursor CURSOR FOR
	                    select distinct sy03.SY03_DB,sy03.sy03_code 
                        from hauler_company 
                        left outer join sy03 on sy03_code=company
                    OPEN DBCursor            

                    FETCH NEXT FROM DBCursor INTO @DBName, @code
                    WHILE @@FETCH_STATUS = 0
                    BEGIN
	                    set @SQL2 = 'use ' + @DBName  + '

                        declare @date date 

                        select @date= dateadd(day,-" + TxWebService.TxWebBase.TxWebBase.SubcontractingRefreshDays + @",convert(date, getdate()))

create table #statusDescriptions (id varchar(10) not null primary key, [description] varchar(100) null)
insert into #statusDescriptions values(''1'', ''Call scheduled by hauler'');
insert into #statusDescriptions values(''2'', ''Call started by driver'');
insert into #statusDescriptions values(''3'', ''Call finished by driver'');
insert into #statusDescriptions values(''4'', ''Call unfinished by back office'');
insert into #statusDescriptions values(''5'', ''Call completed by back office'');
insert into #statusDescriptions values(''A'', ''Call moved to another route'');
insert into #statusDescriptions values(''B'', ''Activity changed on call'');
insert into #statusDescriptions values(''C'', ''Picture against call'');
insert into #statusDescriptions values(''D'', ''Disposal ticket entered against call'');
insert into #statusDescriptions values(''E'', ''Disposal ticket changed against call'');
insert into #statusDescriptions values(''F'', ''Picture against disposal ticket'');
insert into #statusDescriptions values(''N'', ''No Change'');

create table #tempSub (
	CALLIMAGE varchar(500) null, --ID~COMPANYCODE,ID~COMPANYCODE
	DISPOSALIMAGE varchar(500) null, -- ID~COMPANYCODE, ID~COMPANYCODE
	PONUM varchar(400) null, -- cm05_ponum
	TONNAGE decimal(18,2) null, -- WEIGHT lm02_dqty
	STARTTIME smalldatetime null, -- TICKET OR CALL START?
	ENDTIME smalldatetime null, -- TICKET OR CALL END?
	WORKORDERID varchar(400) null, -- PO NUMB FOR CALL-INS, (SM01 OR RM03) REFERENCE FIELD FOR ROUTED WORK
	VENDORCODE varchar(20) null, -- BROKER HAULER ID
	BROKERACCOUNT varchar(50) null, -- STOREID
	ISSCHEDULED bit default 0 not null,
	STATUS_MAJOR varchar(10) null, -- 1,2,3,4,A,B,C,D,E,F,G,H
    STATUS_MINOR varchar(10) null,
	MATERIAL varchar(80) null, -- MATERIAL DESCRIPTION
	EQUIPMENTTYPE varchar(80) null, -- CONTAINER NUMBER
	VOLUME VARCHAR(100) NULL, -- CONTAINER VOLUME W/UOM
	VOLUMEUOM VARCHAR(2) NULL, -- CONTAINER UOM
	JOBNUMBER INT NULL, -- WO NUMBER (SM01 OR RM03)
	CUSTOMERID varchar(100) NULL, -- cust-site-serv
	BROKERCODE INT NULL, -- BK01_ID BROKER ID
	SERVICECODE VARCHAR(20) NULL, -- cm05_type
	STATUSDESCRIPTION_MAJOR VARCHAR(100) NULL, -- DESCRIPTION THAT GOES WITH THE STATUS CODE
    STATUSDESCRIPTION_MINOR VARCHAR(100) null,
	SERVICEDATE SMALLDATETIME NULL, -- SM01 OR RM03_DATE
	REASON VARCHAR(40) NULL, -- blank
	EQUIPMENTDESCRIPTION VARCHAR(200) NULL, -- CONTAINER DESCRIPTION
	UPDATEREF INT NOT NULL, -- RM03_LOGID, SM01_LOGID
	[TABLE] varchar(10) null, -- origin table, for comparing status changes
	[ROUTE] INT NULL, -- ROUTE
	[ACTIVITY] VARCHAR(2) NULL, -- ACTIVITY
	TICKETNUMBER VARCHAR(20) NULL, -- DISPOSL TICKET NUMBER
	[RM03A_STIM] DATETIME NULL,
	[RM03_TFIN] DATETIME NULL)

insert into #tempsub (callimage, disposalimage,ponum,tonnage,starttime,endtime,workorderid,vendorcode,brokeraccount,isscheduled,status_major,status_minor,
	material,equipmenttype,volume,VOLUMEUOM,jobnumber,customerid,brokercode,servicecode,STATUSDESCRIPTION_MAJOR,STATUSDESCRIPTION_MINOR, servicedate,
	reason,EQUIPMENTDESCRIPTION,UPDATEREF,[table],[route],[activity],ticketnumber,rm03a_stim,rm03_tfin)
select x.callimage, x.disposalimage, x.ponum, x.tonnage, x.starttime, x.endtime, x.workorderid, x.vendorcode,
	x.brokeraccount, x.isscheduled, x.major_status,
		CASE 
			WHEN s.route_last is not null and ISNULL(X.ROUTE,-1) <> ISNULL(S.ROUTE_LAST,-1) THEN
				''A''
			WHEN s.ACTIVITY_LAST is not null and ISNULL(X.ACTIVITY,'''') <> ISNULL(S.ACTIVITY_LAST,'''') THEN
				''B''
			WHEN s.callimage_last is not null and ISNULL(X.callimage,'''') <> ISNULL(S.CALLIMAGE_LAST,'''') THEN
				''C''
			WHEN (isnull(x.lm02_numb,'''') = isnull(s.ticketnumber,'''')) and (s.tonnage_last is not null and ISNULL(X.TONNAGE,0.00) <> ISNULL(S.TONNAGE_LAST,0.00)) THEN
				''E''
			WHEN (isnull(x.lm02_numb,'''') = isnull(s.ticketnumber,'''')) and (s.disposalimage_last is not null and ISNULL(X.disposalimage,'''') <> ISNULL(S.DISPOSALIMAGE_LAST,'''')) THEN
				''F''
			WHEN s.ticketnumber_last is not null and ISNULL(X.LM02_NUMB,'''') <> ISNULL(S.TICKETNUMBER_LAST,'''') THEN
				''D''
		ELSE
			''N'' -- no change
		END as minor_status,
	X.MATERIAL, X.equipmenttype, X.volume, X.volumeuom, X.jobnumber, X.customerid,
	X.brokercode, X.servicecode, '''' as STATUSDESCRIPTION_major, '''' as statusdescription_minor, X.servicedate, X.REASON, X.equipmentdesc,
	X.updateref, X.[table],X.ROUTE, X.ACTIVITY, X.LM02_NUMB AS TICKETNUMBER, X.RM03A_STIM, X.RM03_TFIN
from 
(
    select lm02_dqty as tonnage,
	    cm05_ponum as ponum,isnull(RM03A.RM03A_STIM,R.rm03_tdis) as starttime, isnulL(RM03A.rm03a_etim,R.rm03_tfin) as endtime, 
	    case when ceiling(R.rm03_sequ) = R.rm03_sequ then cm05_ponum else R.rm03_refn end as workorderid, bk01_hid as vendorcode, cm03_storedid as brokeraccount,
	    case when ceiling(R.rm03_sequ) = R.rm03_sequ then 1 else 0 end as isscheduled, lm04_desc as material,
	    ci01_unit as equipmenttype, cast(ci01_size as varchar(10)) + '' '' + ci01_uom as volume, ci01_uom as volumeuom,
	    R.rm03_wonu as jobnumber, cast(R.rm03_cust as varchar(10)) + ''-'' + cast(R.rm03_site as varchar(10)) + ''-'' + cast(R.rm03_serv as varchar(10)) as customerid,
	    bk01_id as brokercode, cm05_type as servicecode, R.rm03_date as servicedate,
	    '''' as reason, cd16_desc + '' '' + cast(ci01_size as varchar(10)) + '' '' + ci01_uom as equipmentdesc,
	    R.rm03_logid as updateref, ''rm03'' as [table], R.RM03_ROUT AS [ROUTE], LM02_NUMB, RM03A.RM03A_STIM, R.RM03_TFIN,R.RM03_ACTV AS ACTIVITY,
	    CASE 
			WHEN hb01_logid IS NULL AND R.RM03_TFIN IS NULL AND S.RM03_TFIN_LAST IS NULL THEN
				''1'' -- SCHEDULED
		    when hb01_logid is not null and r.rm03_tfin is null then 
			    ''2'' -- STARTED
		    WHEN R.RM03_TFIN IS NOT NULL THEN
			    ''3'' -- FINISHED
			WHEN R.RM03_TFIN IS NULL AND S.RM03_TFIN_LAST IS NOT NULL THEN
			    ''4'' -- UNFINISHED
	        END AS [MAJOR_STATUS], substring((select '','' + cast(im01.im01_id as varchar(20)) + ''~IM01~'' + @compcode from im01 where im01_logid=R.rm03_logid order by im01_id asc for xml path('''')),2,10000) as callImage,
	        substring((select '','' + cast(im03.im03_id as varchar(20)) + ''~IM03~'' + @compcode from im03 where im03_fac=lm02_dste and im03_numb=lm02_numb order by im03_id asc for xml path('''')),2,10000) as disposalImage
        from (	select rm03_refn,rm03_sequ,rm03_wonu,rm03_cust,rm03_site,rm03_serv,rm03_date,rm03_logid,rm03_rout,rm03_tfin,rm03_actv,rm03_tdis,cm03_broke,
                    case when cm03_billto = 3 then cm04_storedid else cm03_storedid end as cm03_storedid
		            from (select * from rm03 where rm03_date > @date)rm03 
		            left outer join (select cm03_cust,cm03_broke,isnull(cm03_storedid,'''') as cm03_storedid,cm03_billto from cm03 where cm03_broke is not null)cm03 on cm03_cust=rm03_cust
                    left outer join (select cm04_cust,isnull(cm04_storedid,'''') as cm04_storedid,cm04_site from cm04 where isnull(cm04_storedid,'''') <> '''')cm04 on cm04_cust=rm03_cust and cm04_site=rm03_site
		            where cm03_cust is not null and ((cm03_billto=3 and cm04_storedid <> '''') or (cm03_billto <> 3 and cm03_storedid <> ''''))
                )R
        left outer join lm02 on lm02_cust=rm03_cust and lm02_site=R.rm03_site and lm02_serv=R.rm03_serv and LM02_RDATE=R.rm03_date and lm02_rout=R.rm03_Rout and lm02_seq1=R.rm03_sequ and lm02_seq2=R.rm03_sequ
        left outer join lm04 on lm04_code=LM02_MATL
        left outer join cm05 on cm05_cust=R.rm03_cust and cm05_site=R.rm03_site and cm05_serv=R.rm03_serv
        left outer join bk01 on cm03_broke=BK01_ID
        left outer join rm03a on RM03A.rm03a_logid=R.rm03_logid
        left outer join (select ci02_cust,ci02_site,ci02_serv,ci02_unit from ci02 where ci02_udate is null)ci02 on ci02_cust=R.rm03_cust and ci02_site=R.rm03_site and ci02_serv=R.rm03_serv
        left outer join ci01 on ci01_unit =ci02_unit
        left outer join cd16 on cd16_code=ci01_type
        left outer join subcontracting S on S.updateref=R.RM03_LOGID
		left outer join hb01 on hb01_logid=rm03_logid
	    union all

        select lm02_dqty as tonnage,
	        cm05_ponum as ponum,isnull(sm02.sm02_tstart,sm02.sm02_tdis) as starttime, isnull(isnulL(sm02.sm02_tfin,sm02.sm02_tstart),sm02_tdis) as endtime, 
	        case when ceiling(R.sm01_sequ) = R.sm01_sequ then cm05_ponum else R.sm01_refn end as workorderid, bk01_hid as vendorcode, cm03_storedid as brokeraccount,
	        case when ceiling(R.sm01_sequ) = R.sm01_sequ then 1 else 0 end as isscheduled, lm04_desc as material,
	        ci01_unit as equipmenttype, cast(ci01_size as varchar(10)) + '' '' + ci01_uom as volume, ci01_uom as volumeuom,
	        R.sm01_wonu as jobnumber, cast(R.sm01_cust as varchar(10)) + ''-'' + cast(R.sm01_site as varchar(10)) + ''-'' + cast(R.sm01_serv as varchar(10)) as customerid,
	        bk01_id as brokercode, cm05_type as servicecode, R.sm01_date as servicedate,
	        '''' as reason, cd16_desc + '' '' + cast(ci01_size as varchar(10)) + '' '' + ci01_uom as equipmentdesc,
	        R.sm01_logid as updateref, ''sm01'' as [table], R.sm01_ROUT AS [ROUTE], LM02_NUMB, sm02.SM02_TSTART as rm03a_stim, sm02.sm02_tfin as sm01_TFIN,R.sm01_ACTV AS ACTIVITY,
	        ''5'' AS [MAJOR_STATUS], substring((select '','' + cast(im01.im01_id as varchar(20)) + ''~IM01~'' + @compCode from im01 where im01_logid=R.sm01_logid order by im01_id asc for xml path('''')),2,10000) as callImage,
	        substring((select '','' + cast(im03.im03_id as varchar(20)) + ''~IM03~'' + @compCode from im03 where im03_fac=lm02_dste and im03_numb=lm02_numb order by im03_id asc for xml path('''')),2,10000) as disposalImage
        from (	select sm01_sequ,sm01_refn,sm01_wonu,sm01_cust,sm01_site,sm01_serv,sm01_date,sm01_logid,sm01_rout,sm01_actv,cm03_broke,
			        case when cm03_billto = 3 then cm04_storedid else cm03_storedid end as cm03_storedid
		            from (select * from sm01 where sm01_date > @date)sm01
		            left outer join(select cm03_cust,cm03_broke,isnull(cm03_storedid,'''') as cm03_storedid,cm03_billto from cm03 where cm03_broke is not null)cm03 on sm01_cust=cm03_Cust
		            left outer join (select cm04_cust,isnull(cm04_storedid,'''') as cm04_storedid,cm04_site from cm04 where isnull(cm04_storedid,'''') <> '''')cm04 on cm04_cust=sm01_cust and cm04_site=sm01_site
		            where cm03_cust is not null and ((cm03_billto=3 and cm04_storedid <> '''') or (cm03_billto <> 3 and cm03_storedid <> ''''))
        ) R
        left outer join sm02 on sm02_date=sm01_date and sm02_rout=sm01_rout and sm02_sequ=sm01_sequ
        left outer join lm02 on lm02_cust=sm01_cust and lm02_site=R.sm01_site and lm02_serv=R.sm01_serv and LM02_RDATE=R.sm01_date and lm02_rout=R.sm01_Rout and lm02_seq1=R.sm01_sequ and lm02_seq2=R.sm01_sequ
        left outer join lm04 on lm04_code=LM02_MATL
        left outer join cm05 on cm05_cust=R.sm01_cust and cm05_site=R.sm01_site and cm05_serv=R.sm01_serv
        left outer join bk01 on cm03_broke=BK01_ID
        left outer join (select ci02_cust,ci02_site,ci02_serv,ci02_unit from ci02 where ci02_udate is null)ci02 on ci02_cust=R.sm01_cust and ci02_site=R.sm01_site and ci02_serv=R.sm01_serv
        left outer join ci01 on ci01_unit =ci02_unit
        left outer join cd16 on cd16_code=ci01_type
        left outer join subcontracting S on S.updateref=R.sm01_LOGID
)x
LEFT OUTER JOIN SUBCONTRACTING S ON S.UPDATEREF=X.updateref

-- insert anything we find in the query above into the subcontracting table that isnt already there based on logid.  these automatically get set to not downloaded.
insert subcontracting (callimage,CALLIMAGE_LAST,DISPOSALIMAGE,DISPOSALIMAGE_LAST,PONUM,TONNAGE,TONNAGE_LAST,STARTTIME,ENDTIME,WORKORDERID,VENDORCODE,BROKERACCOUNT,ISSCHEDULED,STATUS_MAJOR,STATUS_MINOR,MATERIAL,
	EQUIPMENTTYPE,VOLUME,VOLUMEUOM,JOBNUMBER,CUSTOMERID,BROKERCODE,SERVICECODE,STATUSDESCRIPTION_MAJOR,STATUSDESCRIPTION_MINOR,SERVICEDATE,REASON,EQUIPMENTDESCRIPTION,UPDATEREF,[TABLE],[ROUTE],[ROUTE_LAST],ACTIVITY,
	ACTIVITY_LAST,TICKETNUMBER,TICKETNUMBER_LAST,RM03A_STIM,RM03_TFIN,rm03_tfin_last,DOWNLOADED)
select isnull(t.callimage,''''),isnull(T.CALLIMAGE,''''), isnull(t.DISPOSALIMAGE,''''), isnull(T.DISPOSALIMAGE,''''), t.ponum, isnull(t.tonnage,0.00), isnull(T.TONNAGE,0.00), t.starttime,t.endtime,t.WORKORDERID,t.vendorcode,t.BROKERACCOUNT,t.ISSCHEDULED,t.status_major,t.status_minor,
	t.material,t.EQUIPMENTTYPE,t.VOLUME,t.volumeuom,t.JOBNUMBER,t.CUSTOMERID,t.BROKERCODE,t.SERVICECODE,major.description,isnull(minor.description,''N''),t.SERVICEDATE,t.REASON,t.EQUIPMENTDESCRIPTION,
	t.updateref,t.[table],t.[route],T.[ROUTE],t.activity,T.ACTIVITY,isnulL(t.ticketnumber,''''),isnull(T.TICKETNUMBER,''''),t.rm03a_stim,t.rm03_tfin,t.rm03_tfin,0
from #tempSub t
left outer join subcontracting s on s.UPDATEREF=t.UPDATEREF
left outer join #statusDescriptions major on major.id = t.STATUS_MAJOR
left outer join #statusDescriptions minor on minor.id = t.STATUS_MINOR
where s.UPDATEREF is null

-- update subcontracting table only if there are changes from the query above to the subcontracting table.  If there are chagnes, make the updates then set downloaded = 0.
update subcontracting set
	SUBCONTRACTING.[ROUTE_LAST] = CASE WHEN SUBCONTRACTING.[ROUTE] <> T.[ROUTE] OR SUBCONTRACTING.STATUS_MAJOR <> T.STATUS_MAJOR THEN SUBCONTRACTING.[ROUTE] ELSE SUBCONTRACTING.[ROUTE_LAST] END,
	SUBCONTRACTING.[ACTIVITY_LAST] = CASE WHEN SUBCONTRACTING.[ACTIVITY] <> T.[ACTIVITY] OR SUBCONTRACTING.STATUS_MAJOR <> T.STATUS_MAJOR THEN SUBCONTRACTING.[ACTIVITY] ELSE SUBCONTRACTING.[ACTIVITY_LAST] END,
	SUBCONTRACTING.CALLIMAGE_LAST = isnull(CASE WHEN SUBCONTRACTING.CALLIMAGE <> T.CALLIMAGE OR SUBCONTRACTING.STATUS_MAJOR <> T.STATUS_MAJOR THEN SUBCONTRACTING.CALLIMAGE ELSE SUBCONTRACTING.CALLIMAGE_LAST END,''''),
	SUBCONTRACTING.TICKETNUMBER_LAST = isnull(CASE WHEN SUBCONTRACTING.TICKETNUMBER <> T.TICKETNUMBER OR SUBCONTRACTING.STATUS_MAJOR <> T.STATUS_MAJOR THEN SUBCONTRACTING.TICKETNUMBER ELSE SUBCONTRACTING.TICKETNUMBER_LAST END,''''),
	SUBCONTRACTING.TONNAGE_LAST = isnull(case when isnull(subcontracting.ticketnumber,'''') <> isnull(t.ticketnumber,'''') then isnull(t.tonnage,0.00) else CASE WHEN SUBCONTRACTING.TONNAGE <> T.TONNAGE OR SUBCONTRACTING.STATUS_MAJOR <> T.STATUS_MAJOR THEN SUBCONTRACTING.TONNAGE ELSE SUBCONTRACTING.TONNAGE_LAST END end,0.00),
	SUBCONTRACTING.DISPOSALIMAGE_LAST = isnull(case when isnull(subcontracting.ticketnumber,'''') <> isnull(t.ticketnumber,'''') then isnull(t.disposalimage,'''') else CASE WHEN SUBCONTRACTING.DISPOSALIMAGE <> T.DISPOSALIMAGE OR SUBCONTRACTING.STATUS_MAJOR <> T.STATUS_MAJOR THEN SUBCONTRACTING.DISPOSALIMAGE ELSE SUBCONTRACTING.DISPOSALIMAGE_LAST END end,''''),
	subcontracting.rm03_tfin_last = case when t.status_major = ''3'' then t.rm03_tfin else case when isnull(subcontracting.rm03_tfin,''1/1/2000'') <> isnull(t.rm03_tfin,''1/1/2000'') then subcontracting.rm03_tfin else subcontracting.rm03_tfin_last end end,
	subcontracting.CALLIMAGE=isnull(t.callimage,''''), 
    subcontracting.DISPOSALIMAGE=isnull(t.DISPOSALIMAGE,''''), 
    subcontracting.PONUM=t.PONUM, 
    subcontracting.TONNAGE=isnull(t.TONNAGE,0.00),
	subcontracting.STARTTIME=t.STARTTIME, 
    subcontracting.ENDTIME=t.ENDTIME, 
    subcontracting.WORKORDERID=t.WORKORDERID,
    subcontracting.VENDORCODE=t.VENDORCODE,
	subcontracting.BROKERACCOUNT=t.BROKERACCOUNT,
    subcontracting.ISSCHEDULED=t.ISSCHEDULED,
    subcontracting.STATUS_MINOR = case when (downloaded = 1 and subcontracting.status_major <> t.status_major) or (downloaded = 0 and subcontracting.STATUS_MAJOR_LAST <> subcontracting.status_major) then ''N'' else t.status_minor end,
    subcontracting.statusdescription_minor= case when (downloaded = 1 and subcontracting.status_major <> t.status_major) or (downloaded = 0 and subcontracting.STATUS_MAJOR_LAST <> subcontracting.status_major) then ''No Change'' else minor.description end,
    subcontracting.STATUS_MAJOR=t.STATUS_MAJOR,
    subcontracting.MATERIAL=t.MATERIAL,
	subcontracting.EQUIPMENTTYPE=t.EQUIPMENTTYPE, 
    subcontracting.VOLUME=t.VOLUME, 
    subcontracting.volumeuom=t.volumeuom,
    subcontracting.JOBNUMBER=t.JOBNUMBER, 
    subcontracting.CUSTOMERID=t.CUSTOMERID,
	subcontracting.BROKERCODE=t.BROKERCODE, 
    subcontracting.SERVICECODE=t.SERVICECODE, 
    subcontracting.STATUSDESCRIPTION_MAJOR=major.description, 
    subcontracting.SERVICEDATE=t.SERVICEDATE,
	subcontracting.REASON=t.REASON,
    subcontracting.EQUIPMENTDESCRIPTION=t.EQUIPMENTDESCRIPTION, 
    subcontracting.UPDATEREF=t.UPDATEREF,
    subcontracting.[TABLE]=t.[table],
	subcontracting.[route]=t.[route], 
    subcontracting.activity=t.activity,
    subcontracting.ticketnumber=isnull(t.TICKETNUMBER,''''),
    subcontracting.rm03a_stim=t.RM03A_STIM,
    subcontracting.rm03_tfin=t.rm03_tfin, 
	subcontracting.DOWNLOADED=0
from subcontracting
left outer join #tempsub t on t.UPDATEREF=subcontracting.UPDATEREF
left outer join #statusDescriptions major on major.id=t.STATUS_MAJOR
left outer join #statusDescriptions minor on minor.id=t.status_minor
where (
		(downloaded = 1 and (subcontracting.STATUS_MAJOR<>t.STATUS_MAJOR or subcontracting.STATUS_MINOR<>t.STATUS_MINOR)) 
		or
		(downloaded = 0 and (
			subcontracting.CALLIMAGE <> t.CALLIMAGE or 
			subcontracting.DISPOSALIMAGE<>t.DISPOSALIMAGE or 
			subcontracting.PONUM<>t.PONUM or 
			subcontracting.TONNAGE<>t.TONNAGE or
			subcontracting.STARTTIME<>t.STARTTIME or 
			subcontracting.ENDTIME<>t.ENDTIME or 
			subcontracting.WORKORDERID<>t.WORKORDERID or 
			subcontracting.VENDORCODE<>t.VENDORCODE or
			subcontracting.BROKERACCOUNT<>t.BROKERACCOUNT or 
			subcontracting.ISSCHEDULED<>t.ISSCHEDULED or 
            subcontracting.STATUS_MAJOR<>t.STATUS_MAJOR or
            subcontracting.STATUS_MINOR<>t.STATUS_MINOR or
            subcontracting.MATERIAL<>t.MATERIAL or
			subcontracting.EQUIPMENTTYPE<>t.EQUIPMENTTYPE or 
			subcontracting.VOLUME<>t.VOLUME or 
			subcontracting.volumeuom<>t.volumeuom or 
			subcontracting.JOBNUMBER<>t.JOBNUMBER or 
			subcontracting.CUSTOMERID<>t.CUSTOMERID or 
			subcontracting.BROKERCODE<>t.BROKERCODE or 
			subcontracting.SERVICECODE<>t.SERVICECODE or 
			subcontracting.SERVICEDATE<>t.SERVICEDATE or 
			subcontracting.reason<>t.REASON or 
			subcontracting.EQUIPMENTDESCRIPTION<>t.EQUIPMENTDESCRIPTION or
			subcontracting.UPDATEREF<>t.UPDATEREF or 
			subcontracting.[table]<>t.[TABLE] or 
			subcontracting.[route]<>t.[route] or 
			subcontracting.activity <> t.ACTIVITY or
			subcontracting.ticketnumber<>t.TICKETNUMBER or 
			subcontracting.rm03a_stim<>t.RM03A_STIM or 
			subcontracting.rm03_tfin<>t.rm03_tfin
			)
		)
	) 
	and t.UPDATEREF is not null

	                    -- delete records > 30 days old
	                    delete from subcontracting where datediff(day, subcontracting.SERVICEDATE, getdate()) > 30

	                    drop table #tempSub
	                    drop table #statusDescriptions';

	                    EXECUTE sp_executesql @SQL2, N'@compcode nvarchar(2)', @compcode=@code;

	                    FETCH NEXT FROM DBCursor INTO @DBName, @code
                    END

                    close DBCursor
                    DEALLOCATE DBCursor";

            // Inside the procedure, rows not yet in subcontracting are inserted with DOWNLOADED 0
            // and their _LAST columns equal to the current values. An existing row is updated,
            // with DOWNLOADED reset to 0, only when it was downloaded and its major or minor
            // status differs, or when it was not downloaded and any compared field differs. On
            // that update a _LAST column takes the old value when its own field or the major
            // status changed. A changed ticket number instead sets TONNAGE_LAST and
            // DISPOSALIMAGE_LAST to the new values.
            string dropProc;
            try
            {
                // Any earlier procedure is dropped so the create below installs the current text.
                // A plain CREATE PROCEDURE would fail if the name already existed.
                dropProc = @"
                        IF EXISTS ( SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'sp_syncsubcontractingtables') AND type IN ( N'P', N'PC' ) ) 
                        begin
                            drop procedure sp_syncsubcontractingtables
                        end";
                this.db_Data.ExecuteSqlNonQuery(dropProc);
                // The procedure's major status for rm03 rows is 1 with no hb01 row and no finish
                // time now or before, and 2 with an hb01 row and no finish time. It is 3 once
                // RM03_TFIN is set, and 4 when there is no finish time but one was recorded
                // earlier. sm01 rows are always 5. Minor codes are tested against the _LAST
                // columns in the order A, B, C, E, F, D, the first match wins, and no match gives
                // N. For example, ROUTE 14 with ROUTE_LAST 12 gives A even if the activity also
                // changed.
                this.db_Data.ExecuteSqlNonQuery(createProc);
            }
            catch (Exception ex)
            {
                Log("error while creating sp_syncsubcontractingtables: " + ex.ToString(), "SetupSubcontractingTables");
                throw new SoapException("Error creating syncing stored procedure", SoapException.ServerFaultCode, ex);
            }
            #endregion

            #region create job
            // The job is created only once. The schedule is created if missing, or otherwise has
            // its minute interval reset to subcontractingInterval, and it is attached to the job
            // only when not attached yet. freq_type 4 with freq_subday_type 4 repeats every N
            // minutes through each day, where N is whatever subcontractingInterval holds when this
            // runs. The job step switches to a fixed database before calling the procedure, so the
            // procedure has to live there.
            string createJob = @"
                USE msdb;   

                if not exists (select sysjobs.name from msdb.dbo.sysjobs where name='SyncSubcontractingTables')
                begin
	                exec sp_add_job
		                @job_name = 'SyncSubcontractingTables',
		                @description = 'Keep subcontracting tables in sync',
		                @enabled = 1;

	                exec sp_add_jobstep
		                @job_name='SyncSubcontractingTables',
		                @step_name='SyncTables',
		                @subsystem = 'TSQL', 
		                @command='use melteren_data; exec sp_syncsubcontractingtables'

                    exec sp_add_jobserver
                        @job_name='SyncSubcontractingTables',
                        @server_name=N'(LOCAL)'
                end

                if not exists (select * from sysschedules where name='EveryNMinutes')
                begin
	                exec sp_add_schedule
		                @schedule_name= 'EveryNMinutes',
		                @freq_type=4, -- frequency type = daily
		                @freq_interval=1, -- frequency interval = every day
		                @freq_subday_type=0x4, -- execute interval units (minutes)
		                @freq_subday_interval=" + TxWebService.TxWebBase.TxWebBase.subcontractingInterval + @" -- execute every 5 minutes
                end
                else
                begin
	                exec sp_update_schedule
		                @name='EveryNMinutes',
		                @freq_subday_interval=" + TxWebService.TxWebBase.TxWebBase.subcontractingInterval + @"
                end

                if not exists(select * from sysschedules 
	                left outer join sysjobschedules on sysschedules.schedule_id=sysjobschedules.schedule_id 
	                left outer join sysjobs on sysjobs.job_id=sysjobschedules.job_id
	                where sysschedules.name='EveryNMinutes' and sysjobs.name='SyncSubcontractingTables')
                begin
	                exec sp_attach_schedule
		                @job_name='SyncSubcontractingTables',
		                @schedule_name='EveryNMinutes'
                end";

            try
            {
                this.db_Data.ExecuteSqlNonQuery(createJob); // builds the job if its not there, builds schedule if its not there, attaches if it should
            }
            catch (Exception ex)
            {
                Log("error creating job: " + ex.ToString(), "setupsubcontractingenvironment");
                throw new SoapException("Error creating sql server job", SoapException.ServerFaultCode, ex);
            }
            #endregion

            // The method returns only true or throws. Every wrapped failure above leaves as a SOAP
            // fault rather than a false return.
            return true;
        }

        /// <summary>
        /// Returns the subcontracting rows for one hauler that have not been downloaded, across all
        /// listed company databases, then marks them downloaded. The next call therefore returns
        /// only rows the sync procedure has since added or changed. Along the way it reapplies the
        /// schedule interval, rebuilds HAULER_COMPANY once per day, and deletes rows whose source
        /// work no longer exists. Errors for one company are logged and skipped, so the result can
        /// be partial without raising a fault.
        /// </summary>
        [WebMethod(Description = @"<summary>Gets new work and updated work for the specified haulerid over all databases.</summary>
        <returns>List of SubcontractingJob objects</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public List<SubcontractingJob> GetSubcontractingWork(string haulerID)
        {
            List<SubcontractingJob> lstReturnJobs = new List<SubcontractingJob>();
            if (!this.IsAuthorized("~~"))
            {
                throw new SoapException("Authentication Error", SoapException.ServerFaultCode);
            }

            // A null or empty ID is a client fault. The value is later placed only inside a quoted
            // literal, with its single quotes doubled.
            if (haulerID == null || haulerID == "")
            {
                throw new SoapException("haulerID is required", SoapException.ClientFaultCode);
            }

            // Reapplies subcontractingInterval to the schedule on every call, so a changed setting
            // takes effect without rerunning setup. Nothing is created when the schedule is
            // missing.
            string updateJob = @"
            use msdb;
            if exists (select * from sysschedules where name='EveryNMinutes')
            begin
                exec sp_update_schedule
		            @name='EveryNMinutes',
		            @freq_subday_interval=" + TxWebService.TxWebBase.TxWebBase.subcontractingInterval + @"
            end";
            try
            {
                this.db_Data.ExecuteSqlNonQuery(updateJob);
            }
            catch (Exception ex)
            {
                // A schedule failure is only logged, so it never blocks returning work.
                Log("error updating schedule: " + ex.ToString(), "getsubcontractingwork");
            }

            // MinValue remains when HAULER_COMPANY is empty or its date is blank, and that forces
            // the rebuild below.
            DateTime lastCheck = DateTime.MinValue;

            // A rebuild writes today's date to every row it inserts, so any single row shows the
            // day of the last rebuild.
            object oLast = this.db_Data.ExecuteScalar("SELECT TOP 1 CHECKDATE FROM HAULER_COMPANY");
            if (oLast != null && oLast.ToString() != "")
            {
                lastCheck = Convert.ToDateTime(oLast);
            }

            // Example: a CHECKDATE of yesterday is earlier than DateTime.Today, which is midnight
            // today, so the first call of a day rebuilds the table and later calls that day skip
            // this block.
            if (lastCheck < DateTime.Today) // a new day has started since the last time the db check happened
            {
                #region check for new databases

                // Uses the same company filter as setup: SY03_HWR starting with '1' and an
                // existing database.
                DataView dvCompanys = this.db_Data.GetDataView(@"
                    SELECT SY03_CODE, SY03_DB FROM SY03 INNER JOIN master.sys.sysdatabases ON name = SY03_DB WHERE SY03_HWR LIKE '1%'", "SY03");

                string sql = "";
                // The loop builds one statement. The first company opens a transaction that
                // empties HAULER_COMPANY and starts an INSERT ... SELECT, later companies join
                // with UNION ALL, and the closing parenthesis and commit are added after the loop.
                // For two companies this gives delete; insert (select A union all select B);
                // commit. With xact_abort on, an error anywhere rolls back the delete as well, so
                // the old rows remain.
                foreach (DataRowView drv in dvCompanys)
                {
                    string code = drv["SY03_CODE"].ToString();
                    string db = drv["SY03_DB"].ToString();

                    if (sql != "")
                    {
                        sql += " union all ";
                    }
                    else
                    {
                        sql += " set xact_abort on; begin tran; delete from melteren_data.dbo.hauler_company; insert into hauler_company (haulerid, company, checkdate) (";
                    }
                    // Tables carry three-part names built from SY03_DB because one batch reads
                    // every company database. A hauler qualifies by the same rule as in setup: a
                    // brokered cm03 customer with a non-empty store ID, taken from cm04 when
                    // cm03_billto is 3.
                    sql += @" select distinct bk01_hid,'" + code + @"', convert(date,getdate())
                        from " + db + @".dbo.bk01
                        left outer join " + db + @".dbo.cm03 on cm03_broke=bk01_id
                        left outer join " + db + @".dbo.cm04 on cm04_cust=cm03_cust
                        left outer join hauler_company on haulerid=bk01_hid and company='" + code + @"'
                        left outer join sy03 on sy03_code='" + code + @"'
                        where sy03_hwr like '1%' and haulerid is null and cm03_cust is not null
                            and case when cm03_billto=3 then isnull(cm04_storedid,'') else isnull(cm03_storedid,'') end <> '' ";
                }
                if (sql != "")
                {
                    sql += @"); commit tran";
                    try
                    {
                        this.db_Data.ExecuteSqlNonQuery(sql);
                    }
                    catch (Exception ex)
                    {
                        // After a failure the old rows keep their old CHECKDATE, so the rebuild is
                        // attempted again on the next call.
                        Log("error refreshing hauler companies: " + ex.ToString(), "getsubcontractingwork");
                    }
                }
                else
                {
                    // With no qualifying companies the table is just emptied. The next call then
                    // finds no date and comes back into this block.
                    this.db_Data.ExecuteSqlNonQuery("delete from melteren_data.dbo.hauler_company");
                }
                #endregion
            }

            // Collects the UPDATEREF values returned for the current company, so only those rows
            // are marked downloaded.
            List<string> lstUpdated = new List<string>();

            DataView dvDatabases = null;
            try
            {
                // Only databases that still have haulers in HAULER_COMPANY are visited. Failing to
                // load this list is a fault, because no company can be processed without it.
                dvDatabases = this.db_Data.GetDataView(@"
                    SELECT DISTINCT SY03_DB, SY03_CODE 
                    FROM HAULER_COMPANY
                    LEFT OUTER JOIN SY03 ON SY03_CODE=COMPANY", "SY03");
            }
            catch (Exception ex)
            {
                Log("error loading sy03 companies: " + ex.ToString(), "getsubcontractingwork");
                throw new SoapException("Error Loading Companys", SoapException.ServerFaultCode, ex);
            }

            foreach (DataRowView drvDb in dvDatabases)
            {
                string db = drvDb["sy03_db"].ToString();
                // Cleared for each company because the mark-downloaded update below runs against
                // one company's table at a time.
                lstUpdated.Clear();

                // Removes rows whose UPDATEREF matches no sm01, rm03 or rm03u log ID, so work
                // deleted at the source is not handed out.
                string deleteStragglersSql = @"
                    delete s
                    from " + db + @".dbo.subcontracting s
                    left outer join " + db + @".dbo.sm01 on sm01_logid=s.updateref
                    left outer join " + db + @".dbo.rm03 on rm03_logid=s.updateref
                    left outer join " + db + @".dbo.rm03u on rm03u_logid=s.updateref
                    where sm01_logid is null and rm03_logid is null and rm03u_logid is null";

                // Each row reports a single status: the minor code and its description when the
                // code is not N, and the major ones otherwise. For example, STATUS_MAJOR 2 with
                // STATUS_MINOR C returns status C with the description 'Picture against call'.
                // Only rows with DOWNLOADED 0 for this hauler are read.
                string sql = @"
                    select callimage, disposalimage,ponum,tonnage,starttime,endtime,workorderid,vendorcode,brokeraccount,isscheduled,
                        case when status_minor <> 'N' then status_minor else status_major end as status,material,equipmenttype,volume,
                        volumeuom,jobnumber,customerid,brokercode,servicecode,
                        case when status_minor <> 'N' then statusdescription_minor else statusdescription_major end as statusdescription,
                        updateref, [table], [route],[activity],ticketnumber,rm03a_stim,rm03_tfin,equipmentdescription,servicedate
                    from " + db + @".dbo.subcontracting
                    where downloaded=0 and vendorcode='" + haulerID.Replace("'", "''") + "'";

                DataView dvTable = null;
                try
                {
                    // The cleanup and the read share one try, so a cleanup failure also skips this
                    // company's read. The error is logged and the loop moves on with dvTable still
                    // null.
                    db_Data.ExecuteSqlNonQuery(deleteStragglersSql);
                    dvTable = this.db_Data.GetDataView(sql, "SUB");
                }
                catch (Exception ex)
                {
                    Log("error getting work for company " + db + ":" + ex.ToString(), "getsubcontractingwork");
                }


                if (dvTable != null)
                {
                    foreach (DataRowView drvTable in dvTable)
                    {
                        try
                        {
                            // Empty database values map to defaults: 0 tonnage, DateTime.MinValue
                            // for times and dates, false for isscheduled, and -1 for job number
                            // and update ref.
                            SubcontractingJob newJob = new SubcontractingJob();
                            newJob.CallImage = drvTable["callimage"].ToString();
                            newJob.DispoalImage = drvTable["disposalimage"].ToString();
                            newJob.ServicePONumber = drvTable["ponum"].ToString();
                            newJob.Tonnage = drvTable["tonnage"].ToString() == "" ? 0.00M : Convert.ToDecimal(drvTable["tonnage"]);
                            newJob.StartTime = drvTable["starttime"].ToString() == "" ? DateTime.MinValue : Convert.ToDateTime(drvTable["starttime"]);
                            newJob.FinishTime = drvTable["endtime"].ToString() == "" ? DateTime.MinValue : Convert.ToDateTime(drvTable["endtime"]);
                            newJob.WorkOrderID = drvTable["workorderid"].ToString();
                            newJob.VendorCode = drvTable["vendorcode"].ToString();
                            newJob.BrokerAccount = drvTable["brokeraccount"].ToString();
                            newJob.IsScheduled = drvTable["isscheduled"].ToString() == "" ? false : Convert.ToBoolean(drvTable["isscheduled"]);
                            newJob.Status = drvTable["status"].ToString();
                            newJob.Material = drvTable["material"].ToString();
                            newJob.EquipmentType = drvTable["equipmenttype"].ToString();
                            newJob.Volume = drvTable["volume"].ToString();
                            newJob.VolumeUOM = drvTable["volumeuom"].ToString();
                            // RequestTimestamp records when this call built the object; it is not
                            // read from the database.
                            newJob.RequestTimestamp = DateTime.Now;
                            newJob.JobNumber = drvTable["jobnumber"].ToString() == "" ? -1 : Convert.ToInt32(drvTable["jobnumber"]);
                            newJob.CustomerID = drvTable["customerid"].ToString();
                            newJob.BrokerCode = drvTable["brokercode"].ToString();
                            newJob.StatusDescription = drvTable["statusdescription"].ToString();
                            newJob.ServiceDate = drvTable["servicedate"].ToString() == "" ? DateTime.MinValue : Convert.ToDateTime(drvTable["servicedate"]);
                            // Reason is always sent blank, and the stored REASON column is not
                            // selected.
                            newJob.Reason = "";
                            newJob.EquipmentDescription = drvTable["equipmentdescription"].ToString();
                            newJob.UpdateRef = drvTable["updateref"].ToString() == "" ? -1 : Convert.ToInt32(drvTable["updateref"]);
                            lstReturnJobs.Add(newJob);
                            // Only rows that made it into the result are marked. The UpdateRef
                            // text becomes one entry of the IN list below.
                            lstUpdated.Add(newJob.UpdateRef.ToString());
                        }
                        catch (Exception ex)
                        {
                            // A row that fails to convert is logged and left out of lstUpdated, so
                            // it stays undownloaded and is tried again on the next call.
                            string logid = "";
                            try
                            {
                                logid = drvTable["updateref"].ToString();
                            }
                            catch (Exception) { logid = ""; }
                            Log("error loading work into object logid=" + logid + " " + ex.ToString(), "getsubcontractingwork");
                        }
                    }
                }

                // try to update what we found
                if (lstUpdated.Count > 0)
                {
                    // Sets DOWNLOADED to 1 and copies STATUS_MAJOR into STATUS_MAJOR_LAST. The
                    // sync procedure later compares these to decide whether to reset the minor
                    // status to N. Example: update refs 101 and 205 give where updateref in
                    // (101,205).
                    string updateStatement = "update " + db + ".dbo.subcontracting set downloaded=1,status_major_last=status_major where updateref in (" + string.Join(",", lstUpdated) + ")";
                    try
                    {
                        this.db_Data.ExecuteSqlNonQuery(updateStatement);
                    }
                    catch (Exception ex)
                    {
                        // If this update fails, the rows stay undownloaded and are returned again
                        // on the next call, even though they are also in this call's result.
                        Log("error marking work downloaded for company " + db + ":" + ex.ToString(), "getsubcontractingwork");
                    }
                }
            }
            // Jobs from all companies are returned together, in the order the databases and rows
            // were read.
            return lstReturnJobs;
        }

        /// <summary>
        /// Turns image IDs of the form id~TABLE~code, as built in the sync procedure's callImage
        /// and disposalImage columns, into image bytes. A request may hold a comma-separated list
        /// of IDs. Each resolved image becomes its own result carrying the request's
        /// SubcontractingID. IDs that are malformed, not found or empty produce nothing, so the
        /// result can be longer or shorter than the input.
        /// </summary>
        [WebMethod(Description = @"<summary>Returns a list of requested images.
            SubcontractingImage.SubcontractingID: ID the caller will associated the image with (a call id or disposal id)
            SubcontractingImage.MelterenID: value returned from GetSubcontracting work in the CallImage or DisposalImage fields
            SubcontractingImage.Image: left blank.  This will be populated in the return value</summary>
        <returns>List of SubcontractingImage items.  Please note it is possible for this web service to return more subcontracting image objects
            than subcontracting images objects passed in because one object can have multiple images.  In this case, there will be multiple
            objects with identical subcontratingID's</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public List<SubcontractingImage> GetImages(List<SubcontractingImage> ImageIDS)
        {
            List<SubcontractingImage> lstImages = new List<SubcontractingImage>();

            if (!this.IsAuthorized("~~"))
            {
                throw new SoapException("Authentication Error", SoapException.ServerFaultCode);
            }

            // A null list is a client fault, while an empty list returns an empty result without
            // touching the database.
            if (ImageIDS == null)
            {
                throw new SoapException("imageIDS is required", SoapException.ClientFaultCode);
            }

            if (ImageIDS.Count == 0)
            {
                return lstImages;
            }

            foreach (SubcontractingImage si in ImageIDS)
            {
                string subcontractingID = "";
                // A missing SubcontractingID becomes an empty string on each result built from
                // this request.
                if (si.SubcontractingID != null)
                {
                    subcontractingID = si.SubcontractingID;
                }
                // create the list of melteren ids based on if there is more than 1.
                List<string> lstMelterenIDs = new List<string>();
                // A value such as '15~IM01~AB,16~IM01~AB' splits into two IDs. An empty value
                // yields none, so the request adds nothing to the result.
                if ((si.MelterenID != null) && (si.MelterenID != ""))
                {
                    lstMelterenIDs.AddRange(si.MelterenID.Split(',').ToList<string>());
                }

                foreach (string melterenID in lstMelterenIDs)
                {
                    // An ID must split into exactly three parts. '15~IM01' yields two, so all
                    // three values stay empty and the ID is logged as badly formed below.
                    string[] melterenIDParts = melterenID.Split('~');
                    string logid = "";
                    string tableName = "";
                    string compCode = "";
                    if (melterenIDParts.Count() == 3)
                    {
                        logid = melterenIDParts[0];
                        tableName = melterenIDParts[1];
                        compCode = melterenIDParts[2];
                    }
                    long logidValue;
                    SubcontractingImage ret = new SubcontractingImage();
                    ret.Image = null;
                    // The ID number must parse as a long, and the table name and code may hold
                    // only ASCII letters, digits and underscores, because both are pasted into the
                    // SQL as identifiers.
                    if ((logid != "") && (tableName != "") && (compCode != "")
                        && long.TryParse(logid, out logidValue) && IsSafeIdentifier(tableName) && IsSafeIdentifier(compCode))
                    {
                        ret.MelterenID = melterenID;
                        ret.SubcontractingID = subcontractingID;

                        // The table name selects both the table and its column prefix, and the
                        // code selects the company database. For '15~IM01~AB' this reads IM01_name
                        // and IM01_file from the IM01 table of the AB company database where
                        // IM01_id is 15.
                        string sql = @"select " + tableName + @"_name as [name]," + tableName + @"_file as [file] from melteren_" + compCode + @"_comp.dbo." + tableName + @" where " + tableName + @"_id=" + logidValue;

                        DataView dvImage = this.db_Data.GetDataView(sql, "img");
                        if (dvImage != null && dvImage.Count > 0)
                        {
                            // An empty file column means the name column holds a path on disk. The
                            // image is read only if that file exists; otherwise no image is
                            // returned.
                            if (dvImage[0]["file"] == null || dvImage[0]["file"].ToString() == "")
                            {
                                if (dvImage[0]["name"] != null && dvImage[0]["name"].ToString() != "")
                                {
                                    if (System.IO.File.Exists(dvImage[0]["name"].ToString()))
                                    {
                                        ret.Image = System.IO.File.ReadAllBytes(dvImage[0]["name"].ToString());
                                    }
                                }

                            }
                            else
                            {
                                // Stored bytes take precedence over any path in the name column.
                                ret.Image = (byte[])dvImage[0]["file"];
                            }
                        }
                    }
                    else
                    {
                        // not a valid ID
                        Log("image id not in the right format:" + (melterenID == null ? "" : melterenID), "getImages");
                    }
                    // Only IDs that produced bytes are returned, and failed lookups leave no
                    // placeholder. Callers must therefore match results by ID and
                    // SubcontractingID, not by position.
                    if (ret.Image != null)
                    {
                        lstImages.Add(ret);
                    }

                }
            }

            return lstImages;
        }

        /// <summary>
        /// Returns true only when every character is an ASCII letter, digit or underscore. An empty
        /// string also returns true, which is why GetImages rejects empty values before calling
        /// this.
        /// </summary>
        private static bool IsSafeIdentifier(string value)
        {
            return value.All(ch => (ch >= 'a' && ch <= 'z') || (ch >= 'A' && ch <= 'Z') || (ch >= '0' && ch <= '9') || ch == '_');
        }

        /// <summary>
        /// Appends an entry to WS_ERRORS.txt in a _logs folder one level above the request path,
        /// creating the folder and the file when missing. Each entry is a timestamp with the method
        /// name, then the message, then a blank line.
        /// </summary>
        private void Log(string message, string methodName)
        {
            string sErrFile = System.IO.Path.Combine(Server.MapPath("../_logs"), "WS_ERRORS.txt");
            string sLogDir = Server.MapPath("../_logs");
            if (!System.IO.Directory.Exists(sLogDir))
            {
                System.IO.Directory.CreateDirectory(sLogDir);
            }

            if (!System.IO.File.Exists(sErrFile))
            {
                // File.Create returns an open stream, which is closed at once so the writer below
                // can open the file.
                System.IO.File.Create(sErrFile).Close();
            }
            // The true argument makes the writer append to the file rather than overwrite it.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(sErrFile, true);
            // hh with tt gives a 12-hour clock, for example 03:15:00 PM.
            sw.WriteLine(DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt") + " " + methodName);
            sw.WriteLine(message);
            sw.WriteLine("");
            sw.Close();
        }
    }
}
