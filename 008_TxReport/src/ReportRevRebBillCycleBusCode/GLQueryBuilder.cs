/*
 * Builds T-SQL batch text for a general-ledger revenue and rebate report. The caller runs the
 * returned string, and it must run whole on one connection, because each batch creates and drops
 * its own temporary tables. BuildGLQuery spreads the period charges of one period close across
 * calendar months and flags each transaction line as earned or deferred against a date range. The
 * BuildEnhancedGLQuery overloads all end in the nine-argument version. That version splits comma
 * lists into filter tables, loads a GL account mapping, runs a stored procedure when the close has
 * no close date, unions several transaction sources and resolves each line's account through
 * sixteen fallback joins.
 */
using System;
using System.Linq;
using System.Globalization;
using TxObjects;
using System.Windows.Forms;
using MelveZo;

namespace TxReport.ReportRevRebBillCycleBusCode
{
    /// <summary>
    /// Stateless holder of static query builders; the SQL text depends only on the arguments and,
    /// for the enhanced query, on the company settings read while building.
    /// </summary>
    public class GLQueryBuilder
    {
        public static string BuildGLQuery(DateTime dtFrom, DateTime dtTo, int custFrom,
            int custTo, int aPettID, string sWhereBusinessCode, string sWhereBillingCycle)
        {
            // After spreading the charges into #PeriodCharges, the batch evens out rounding: for
            // each DM05B_ID whose month AMNT values do not add up to DM05B_AMNT, the difference is
            // added to its row with the highest identity IDD. If three month rows of a 100.00
            // charge hold 33.33 each, the sum 99.99 leaves 0.01, so the last row becomes 33.34.
            // For Q or Y units with a whole quantity the month amount comes from
            // fn_CalculateEvenQuarterorYear; otherwise it is the rate, negated when the quantity
            // is negative, times fn_CalculatePeriodGL, rounded to two places.
            string strQuery = "";

            // @tbl starts at the first day of the month holding the close's earliest DM05B_BILLF
            // and gains one row per month until it passes the latest DM05B_BILLT, each row with
            // its first day (date1) and last day (date2). Every DM05B row of the close is crossed
            // with every month. startdate is BILLF when BILLF falls in the month, else the month
            // start when that lies inside the billed range, else NULL, and the row is dropped.
            // enddate is the earlier of BILLT and month end. A charge billed from the 15th of one
            // month to the 14th of the next gives two slices: the 15th to month end, then the 1st
            // to the 14th.
            strQuery = @"  declare 
                         @startdate smalldatetime, 
                         @enddate smalldatetime, 
                         @maxDate smalldatetime,
                         @date smalldatetime,
                         @pettid int, 
                         @custfrom int, 
                         @custto int,
                         @year int, 
                         @month int, 
                         @maxyear int, 
                         @maxmonth int
 
                         -- auxiliary table to hold all the months for the defferred calculation
                         DECLARE @tbl TABLE( monthval int, yearval int, date1 smalldatetime, date2 smalldatetime)
                         
                         -- main table to hold the reported trasactions
                         DECLARE @table1  TABLE(gl_code varchar(40), 
			                                    gl_desc varchar(40), 
                                                gl_interco bit,
			                                    code_desc varchar(40), 
			                                    rectype_desc varchar(40),
			                                    dm01_id int, 
			                                    dm01_cust  int, 
			                                    dm01_site int, 
												AccntName varchar(40),
			                                    dm01_invc varchar(15), 
			                                    dm01_date datetime, 
			                                    dm01_amnt decimal(18,2), 
			                                    dm01_pble char(1), 
			                                    dm01_type char(1),
			                                    dm05_rectype char(2),
                                                dm05_rtype char(1),
			                                    dm05_tdte datetime, 
			                                    dm05_amnt decimal (18,2), 
			                                    dm05_code varchar(2),
			                                    dm05_qty decimal(18,2), 
			                                    dm05_refn varchar(40), 
			                                    cm05_type varchar(2), 
			                                    cm05_cycl varchar(2), 
			                                    cm04_bucd varchar(2),
			                                    cd01_desc varchar(40), 
			                                    cd17_desc varchar(40), 
			                                    cd05_desc varchar(40), 
			                                    cm03_curr int, 
			                                    cm03CurrDesc varchar(40),	
			                                    cm04_curr int, 
			                                    cm04CurrDesc varchar(40), 
			                                    dm01_trantype char(1), 
			                                    cp01_interco  varchar(1), 	
			                                    cm03_custtype varchar(2), 
			                                    rebate int,
                                                dm05_id bigint)		
                         



                set @startdate ='" + dtFrom.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"' 
                set @enddate = '" + dtTo.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"'
                set @custfrom = " + custFrom + @"
                set @custto = " + custTo + @"
                set @pettid = " + aPettID + @"

                SELECT @maxDate = max(dm05b_billt) from dm05b where dm05b_periodcloseid = @pettid
                
                SELECT @date = min(dm05b_billf) from dm05b where dm05b_periodcloseid = @pettid
                SET @date = dateadd(month, datediff(month, 0, @date), 0)

                WHILE ( @date <= @maxDate)
                BEGIN
	                INSERT INTO @tbl(monthval, yearval, date1, date2) 
	                VALUES (month(@date), year(@date), 
		                cast(cast(month(@date) as varchar(2)) + '/01/' + cast(year(@date) as varchar(4)) as smalldatetime), 
		                cast(cast(month(@date) as varchar(2)) + '/' + cast(MELTEREN_DATA.dbo.fn_DaysInMonth(month(@date),
		                year(@date)) as varchar(2)) + '/' + cast(year(@date) as varchar(4)) as smalldatetime))
                                    	
	                 set @date = dateadd(month, 1, @date)
                END

                SET @date = NULL
                SELECT @date = PETT_CLOSEDATE FROM PETT WHERE PETT_ID = @pettid

                CREATE TABLE #PeriodCharges (monthval int, yearval int, CM19_CUST int, CM19_SITE int, CM19_SERV int, CM19_ACTV varchar(2), DM05B_AMNT decimal(18,2), DM05B_ID int, AMNT decimal(18,2), CM05_TYPE varchar(2), startdate smalldatetime, enddate smalldatetime, IDD int identity)
	                -- calculate earned and deferred
                INSERT INTO #PeriodCharges(monthval, yearval, CM19_CUST, CM19_SITE, CM19_SERV, CM19_ACTV, DM05B_AMNT, DM05B_ID, AMNT, CM05_TYPE, startdate, enddate)

                SELECT monthval, yearval, CM19_CUST, CM19_SITE, CM19_SERV, CM19_ACTV, DM05B_AMNT, DM05B_ID, 
	                CASE WHEN CM19_UNIT IN('Q','Y') AND dm05b_qty = CONVERT(int,dm05b_qty) THEN
		[dbo].[fn_CalculateEvenQuarterorYear](CM19_UNIT, DM05B_QTY, DM05B_AMNT)
	ELSE 
	round(CASE WHEN DM05B_QTY < 0 THEN -CM19_RATE ELSE CM19_RATE END * [dbo].[fn_CalculatePeriodGL](startdate, endDate, CM19_UNIT, CD17_DATE),2)
	END AS AMNT,
	                CM05_TYPE, startdate, enddate
	                 FROM 
		                (
			                SELECT *, CASE WHEN startdate IS NOT NULL THEN CASE WHEN DM05B_BILLT < date2 THEN DM05B_BILLT ELSE date2 END ELSE NULL END AS enddate
			                FROM (
				                SELECT *, 
				                CASE WHEN DM05B_BILLF BETWEEN date1 and date2 THEN DM05B_BILLF ELSE CASE WHEN date1 BETWEEN DM05B_BILLF AND DM05B_BILLT THEN date1 ELSE NULL END END  AS startdate
				                FROM (
						                SELECT monthval, yearval, date1, date2, CM19_CUST, CM19_SITE, CM19_SERV, CM19_UNIT, CM19_ACTV, CM19_RATE, DM05B_BILLF, DM05B_BILLT, DM05B_QTY, DM05B_AMNT, DM05B_CODE, DM05B_ID, CM05_CYCL, CM05_TYPE FROM
								                (
									                SELECT * FROM DM05B WHERE DM05B_PERIODCLOSEID = @pettid
								                )DM
								                INNER JOIN CM19 ON CM19_ID = DM05B_ARATEID 
								                LEFT OUTER JOIN CM05 ON CM05_CUST = CM19_CUST AND CM05_SITE = CM19_SITE AND CM05_SERV = CM19_SERV 
								                CROSS JOIN @tbl
					                )AA
					                )BB WHERE startdate IS NOT NULL
	                       )CC 
	                       LEFT OUTER JOIN CD17 ON CD17_CODE = CM05_CYCL

                 -- regularize the amounts (cents lost because of rounding)
                UPDATE #PeriodCharges 
                SET AMNT = AMNT + DIF 
                FROM #PeriodCharges,
                (SELECT IDENT, DIF, MAX(IDD) AS MAXID FROM #PeriodCharges
                LEFT OUTER JOIN (SELECT *, DM05B_AMNT - TOT as DIF FROM 
                (	SELECT DM05B_ID AS IDENT, DM05B_AMNT, SUM(AMNT) AS TOT FROM #PeriodCharges GROUP BY DM05B_ID, DM05B_AMNT)A WHERE DM05B_AMNT <> TOT)DIF ON DM05B_ID = IDENT
	                WHERE DIF IS NOT NULL GROUP BY IDENT, DIF)B WHERE IDD = MAXID

insert into @table1
select *  from (

	select '' as gl_code, 
		   '' as gl_desc, isnull(cp01_interco, 0) as gl_INTERCO,
		   case when (dm05_rectype='A') then (
	              select cm12_desc from cm12 where cm12_code=dm05_code)
		   else (
				case when (dm05_rectype='FT') then (
					select cm20_desc from cm20 where cm20_code=dm05_code) 
			    else ( 
					case when (dm05_rectype='L') then (
						select lm04_desc from lm04 where lm04_code=dm05_code) 
				    else ( 
						case when (dm05_rectype='Z') then (
							select mt00_desc from mt00 where mt00_code=dm05_code) 
					    else (
							select cm12_desc from cm12 where cm12_code=dm05_code) 
					    end ) 
				    end) 
				end) 
		  end as code_desc,  
		  case when (dm05_rectype='A') then 'Service Activities' 
			else ( 
				case when (dm05_rectype='FT') then 'Tax' 
				else ( 
					case when (dm05_rectype='L') then 'Disposal' 
					else ( 
						case when (dm05_rectype='Z') then 'Miscellaneous' 
						else 'Period Activities' 
					end) 
				end) 
			end ) 
	      end as rectype_desc,  
		  dm01.dm01_id, 
		  dm01.dm01_cust, 
		  dm01.dm01_site, 
		  case dm01.dm01_site when 0 then CM03_NAME else CM04_NAME end as AccntName,
		  dm01.dm01_invc, 
		  dm01.dm01_date, 
		  DM01_AMOUNT as dm01_amnt,
		  dm01.dm01_pble, 
		  '' as dm01_type,  
		  dm05_rectype,  
		  dm05_rtype,
		  dm05_tdte, 
		  dm05_amnt, 
		  dm05_code, 
		  dm05_qty, 
		  dm05_refn, 
		  isnull(cm05_type, '') as cm05_type, 
		  isnull(cm05_cycl,'') as cm05_cycl, 
		  isnull(cm03_custtype, '') as cm04_bucd,  
		  isnull(cd11_desc, '') as cd01_desc, 
		  isnull(cd17_desc, '') as cd17_desc, 
		  isnull(cd05_desc, '') as cd05_desc, 
		  isnull(cm03_curr, '') as cm03_curr, 
		  A.cd08_desc as cm03CurrDesc, 
		  isnull(cm04_curr, '') as cm04_curr, 
		  B.cd08_desc as cm04CurrDesc,  
		  case when (dm01.dm01_pble='X') then 'P' else 'R' end as DM01_TRANTYPE,  
		  case when (cp01_interco='1') then '1' else '0' end as cp01_interco, 
		  cm03_custtype,
		  case when (dm01.dm01_pble='X') then 1 else 0 end as rebate, 
		  dm05_id
	from 
		(SELECT * FROM (
				
				SELECT DM05_ID, DM05_LINK, DM05_RECTYPE, DM05_SSIT, DM05_SERV, DM05_TDTE, DM05_AMNT, DM05_QTY, DM05_CODE, DM05_BILLF, DM05_BILLT, DM05_ARATEID, DM05_REFN, DM05_RTYPE 
				from vDm05 where dm05_periodcloseid= @pettid)  
				vdm05 
                inner join (select DM01_ID, DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE, DM01_PBLE, DM01_AMOUNT from Dm01 where dm01_invc<>' O A ' )dm01 on dm05_link =dm01_id 
                
                UNION ALL
                
                SELECT * FROM (
					SELECT null as DM05_ID, DM05C_TICKID AS DM05_LINK, DM05C_RECTYPE AS DM05_RECTYPE, NULL AS DM05_SSIT, NULL AS DM05_SERV, DM05C_TDTE AS DM05_TDTE, DM05C_AMNT AS DM05_AMNT, DM05C_QTY AS DM05_QTY, DM05C_CODE AS DM05_CODE, 
					 NULL AS DM05_BILLF, NULL AS DM05_BILLT, NULL AS DM05_ARATEID, DM05C_REFR AS DM05_REFN, 'C' AS DM05_RTYPE 
				from DM05C 
				where dm05C_periodcloseid= @pettid
				)vdm05 
	                              
								  INNER JOIN (select LF05H_ID AS DM01_ID, LF05H_CUST AS DM01_CUST, 0 AS DM01_SITE, DM03_REFN AS DM01_INVC, DM03_DATE AS DM01_DATE, ' ' AS DM01_PBLE, DM03_AMNT AS DM01_AMOUNT from 
                                    (SELECT DM03_REFN, DM03_DATE, SUM(DM03_AMNT) AS DM03_AMNT FROM DM03 WHERE DM03_REFN LIKE '*T*%' GROUP BY DM03_REFN, DM03_DATE)DM03
								  INNER JOIN LF05H ON SUBSTRING(DM03_REFN,4,2) = LF05H_FCTY AND CAST(SUBSTRING(DM03_REFN, 7, LEN(DM03_REFN) - 6) AS INT) = LF05H_NUMB )dm01 on dm05_link =dm01_id 
                              )DM01
		                      
		         left outer join cm05 on dm01.dm01_cust=cm05_cust and dm05_ssit = cm05_site and dm05_serv = cm05_serv
		         left outer join cm04 on dm01.dm01_cust=cm04_cust and dm05_ssit = cm04_site
		         left outer join cm03 on dm01.dm01_cust=cm03_cust
		         left outer join cd11 on cd11_code=cm03_custtype
		         left outer join cd05 on cd05_code=cm05_type
		         left outer join cd17 on cd17_code=cm05_cycl
		         left outer join cd08 as A on A.cd08_code=cm03_curr
		         left outer join cd08 as B on B.cd08_code=cm04_curr
		         left outer join cp01 on cp01_cust=dm01_cust and cp01_site is null
                 left outer join cm12 on cm12_code = dm05_code and dm05_rectype = 'B'                     
                 left outer join (select distinct cm19_cust, cm19_site, cm19_serv, cm19_actv, cm19_rate, cm19_unit, cm19_id from cm19)cm19 on cm19_id = dm05_arateid and dm05_rectype = 'B'  " + sWhereBusinessCode + sWhereBillingCycle + @" )revreb 
                                where ( dm01_cust>=@custfrom and  dm01_cust<= @custto and
                                DM05_AMNT <> 0.00 and
                                ( (dm05_rectype='Z' and left(dm05_refn,2) <> '~~' and dm05_rtype = 'C')  or
				                 (dm05_rectype='Z' and dm05_rtype = 'A') or 
				                 (dm05_rectype in('A', 'L', 'B', 'FT') )
				            
				  )   ) 
                                        
                                   
                 
 SELECT monthval, yearval, #PeriodCharges.AMNT, Period.*, 
	case when (dm05_rectype = 'B') then
		case when ((enddate>= @startdate and enddate<= @enddate) or enddate< @startdate ) then 0 else 1 end
    else
		case when (dm05_rectype = 'Z' OR dm05_rectype='FT' ) then 0 else
			case when ((enddate>= @startdate and enddate<= @enddate) or enddate< @startdate ) then 0 else	1 end
		end
	end
	as deferred, GETDATE() as PETT_EDATE
FROM @table1 Period
inner join #PeriodCharges on dm05_id = DM05B_ID  and dm05_rectype='B'
 union all
 
 select 0 as monthval, 0 as yearval, 0.00 as amnt, Chg.*, 
 case when (dm05_rectype = 'Z' OR dm05_rectype='FT' ) then 0 else
 case when ((dm05_tdte>= @startdate and dm05_tdte<= @enddate) or dm05_tdte< @startdate ) then 0 else	1 end
 end as deferred, GETDATE() as PETT_EDATE 
 FROM @table1 Chg
 where dm05_rectype != 'B' 
 
DROP TABLE #PeriodCharges";

            // The result lists monthval, yearval and the month AMNT, then @table1's columns,
            // deferred, and the server time as PETT_EDATE. Kept lines are in the customer range,
            // non-zero, and of rectype A, L, B or FT, or Z with rtype A, or Z with rtype C outside
            // the excluded refn prefix. B lines appear once per #PeriodCharges month and are
            // deferred only when that slice ends neither before @startdate nor inside the range; B
            // lines with no month row drop out. Z and FT lines are never deferred; the others test
            // dm05_tdte the same way and carry month 0 and amount 0.00.
            return strQuery;
        }

        /// <summary>
        /// Keeps the detail rows by passing drilldown as true, so the batch returns one row per
        /// transaction line and GL01 month rather than grouped totals.
        /// </summary>
        public static string BuildEnhancedGLQuery(DateTime dtTo, int custFrom, int custTo, int aPettID, string sCustType, string sBillingCycle, bool byFacility, string strFacilityList)
        {
            return BuildEnhancedGLQuery(dtTo, custFrom, custTo, aPettID, sCustType, sBillingCycle, byFacility, strFacilityList, true);
        }

        /// <summary>
        /// Leaves out the facility filter: byFacility is false and the list is empty, so no
        /// facility IN clause is written and the cycle columns keep the billing cycle.
        /// </summary>
        public static string BuildEnhancedGLQuery(DateTime dtTo, int custFrom, int custTo, int aPettID, string sCustType, string sBillingCycle, bool drilldown)
        {
            return BuildEnhancedGLQuery(dtTo, custFrom, custTo, aPettID, sCustType, sBillingCycle, false, "", drilldown);
        }

        /// <summary>
        /// Returns one batch that must run whole: it creates #CD17, #CD11 and #GLCODE first, reads
        /// them in the joins below and drops them at the end. sBillingCycle is a comma list of
        /// quoted codes such as 'M','Q'. Its quotes are stripped for the split table, and the raw
        /// text also goes into an IN list; sCustType is stripped the same way. strFacilityList is
        /// pasted into IN (...) clauses only when byFacility is true, so it must then be a
        /// non-empty quoted list, because IN () is not valid SQL. A null sBillingCycle or sCustType
        /// throws NullReferenceException.
        /// </summary>
        public static string BuildEnhancedGLQuery(DateTime dtTo, int custFrom, int custTo, int aPettID, string sCustType, string sBillingCycle, bool byFacility,
            string strFacilityList, bool drilldown)
        {
            string strQuery = "";

            // Build SQL parameter (billing cycle list)
            string sBC = "";
            // An empty cycle list becomes '' so that the final CM05_CYCL IN (...) stays valid SQL.
            // That test then matches only blank cycle codes, while lines with no CM05 cycle still
            // pass its IS NULL branch. Given 'M','Q', the IN list reads ('M','Q') and @billcycle
            // holds M,Q.
            if (sBillingCycle.Length > 0)
            {
                sBC = sBillingCycle;
            }
            else
            {
                sBC = "''";
            }

            // Each split first appends a comma when the list's last character is not one. It then
            // repeatedly inserts the text before the first comma found from position 2 and cuts
            // the text through the first comma. Tracing R,C: it becomes R,C, ; the first pass
            // inserts R and leaves C, ; the second pass inserts C and leaves an empty string,
            // which ends the loop. An empty list becomes a lone comma and inserts nothing, so
            // every INNER JOIN on that table returns no rows. A code listed twice violates the
            // primary key and stops the batch with an error.
            strQuery = "declare @enddate smalldatetime, @pettid int, @custfrom int, @custto int, @billcycle varchar(2000), @custtype varchar(2000)\r\n\r\n" +
                "                set @enddate = '" + dtTo.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"'
                set @custfrom = " + custFrom.ToString() + @"
                set @custto = " + custTo.ToString() + @"
                set @pettid = " + aPettID.ToString() + @"
                set @billcycle = '" + sBillingCycle.Replace("'", "") + @"'                
                set @custtype = '" + sCustType.Replace("'", "") + @"'

                DECLARE @temp varchar(2000), @date smalldatetime

                CREATE TABLE #CD17 (code char(2), PRIMARY KEY(code))        
                CREATE TABLE #CD11 (ctype char(2), PRIMARY KEY(ctype))        

                if (charindex(',', @custtype, len(@custtype)) = 0)    
                begin    
                    set @custtype = @custtype + ','    
                end    

                set @temp = @custtype
                while (len(@temp) > 1)    
                begin    
                    insert into #cd11(ctype) values (substring(@temp, 1, charindex(',', @temp, 2) - 1))    
                    set @temp = substring(@temp, charindex(',', @temp) + 1, len(@temp) - charindex(',', @temp))    
                end    

                if (charindex(',', @billcycle, len(@billcycle)) = 0)    
                begin    
                    set @billcycle = @billcycle + ','    
                end 
   
                set @temp = @billcycle
                while (len(@temp) > 1)    
                begin    
                    insert into #CD17(code) values ( substring(@temp, 1, charindex(',', @temp, 2) - 1) )    
                    set @temp = substring(@temp, charindex(',', @temp) + 1, len(@temp) - charindex(',', @temp))    
                end      

                CREATE TABLE #GLCODE (RECTYPE VARCHAR(2), CUSTTYPE VARCHAR(2),SERV VARCHAR(2), CODE VARCHAR(2), GLNU VARCHAR(40), CM24_DESC VARCHAR(40), DEFE BIT, INTE BIT, REBA BIT, FCTY varchar(2))  

                INSERT INTO #GLCODE 
                SELECT 
	                'A' AS RECTYPE, 
	                CM23A_CUSTTYPE AS CUSTTYPE,
	                CM23A_SERV AS SERV,
	                CM23A_CODE AS CODE,
	                CM23A_GLNU AS GLNU,
	                CM24_DESC,
	                CM23A_DEFE AS DEFE,
	                CM23A_INTE AS INTE,
	                CM23A_REBA AS REBA, NULL AS FCTY
                FROM 
                CM23A
                LEFT OUTER JOIN cm24 ON CM23A_GLNU = CM24_CODE
                UNION ALL
                SELECT 
	                'B' AS RECTYPE, 
	                CM23A_CUSTTYPE AS CUSTTYPE,
	                CM23A_SERV AS SERV,
	                CM23A_CODE AS CODE,
	                CM23A_GLNU AS GLNU,
	                CM24_DESC,
	                CM23A_DEFE AS DEFE,
	                CM23A_INTE AS INTE,
	                CM23A_REBA AS REBA, NULL AS FCTY
                FROM 
                CM23A
                LEFT OUTER JOIN cm24 ON CM23A_GLNU = CM24_CODE
                UNION ALL
                SELECT 
	                'L' AS RECTYPE, 
	                CM23B_CUSTTYPE AS CUSTTYPE,
	                CM23B_SERV AS SERV,
	                CM23B_CODE AS CODE,
	                CM23B_GLNU AS GLNU,
	                CM24_DESC,
	                CM23B_DEFE AS DEFE,
	                CM23B_INTE AS INTE,
	                CM23B_REBA AS REBA, CM23B_FCTY AS FCTY
                FROM 
                CM23B
                LEFT OUTER JOIN cm24 ON CM23B_GLNU = CM24_CODE
                UNION ALL
                SELECT 
	                'Z' AS RECTYPE, 
	                CM23C_CUSTTYPE AS CUSTTYPE,
	                CM23C_SERV AS SERV,
	                CM23C_CODE AS CODE,
	                CM23C_GLNU AS GLNU,
	                CM24_DESC,
	                CM23C_DEFE AS DEFE,
	                CM23C_INTE AS INTE,
	                CM23C_REBA AS REBA, CM23C_FCTY AS FCTY
                FROM 
                CM23C
                LEFT OUTER JOIN cm24 ON CM23C_GLNU = CM24_CODE
                UNION ALL
                SELECT 
	                'FT' AS RECTYPE, 
	                CM23D_CUSTTYPE AS CUSTTYPE,
	                CM23D_SERV AS SERV,
	                CM23D_CODE AS CODE,
	                CM23D_GLNU AS GLNU,
	                CM24_DESC,
	                CM23D_DEFE AS DEFE,
	                CM23D_INTE AS INTE,
	                CM23D_REBA AS REBA, CM23D_FCTY AS FCTY
                FROM 
                CM23D
                LEFT OUTER JOIN cm24 ON CM23D_GLNU = CM24_CODE

                -- if the period is not closed: do calculation.. otherwise only use the GL01 table.
                SET @date = NULL
                SELECT @date = PETT_CLOSEDATE FROM PETT WHERE PETT_ID = @pettid
                IF @date IS NULL
                BEGIN
                    exec cp_GLEarnedDeferred @custFrom, @custTo, @pettid, @billcycle, @custtype
                END ";

            // Without drilldown, the detail select below becomes a derived table, which the GROUP
            // BY appended near the end closes, and amounts are summed per account, rectype, code,
            // cycle, month and the other listed columns. For B, Z and FT lines with a month, the
            // sum uses the GL01 month AMNT; for every other line, including any line with monthval
            // 0, it uses the line's own DM05_AMNT.
            if (!drilldown)
            {
                strQuery += "\tSELECT GL_CODE, GL_DESC, GL_INTERCO, DEFERRED, DM05_RECTYPE, RECTYPE_DESC, DM05_CODE, CODE_DESC, CM05_CYCL, CD17_DESC, CM04_BUCD, CM05_TYPE, CD01_DESC, CD05_DESC, \r\n" +
                    "\t\t\t\tCURR AS CM03_CURR, CURR_DESC AS cm03currDesc, monthval, yearval, REBATE, PETT_EDATE, SUM(CASE WHEN DM05_RECTYPE IN ('B', 'Z', 'FT') AND monthval > 0 THEN AMNT ELSE DM05_AMNT END) AS AMNT\r\n" +
                    "\t\t\t\t\r\n" +
                    "\t\t\t\tFROM (";
            }

            // GL_CODE and GL_DESC take the first non-null value from CODE1 through CODE16. The
            // joins below run from every attribute matching down to none, so a line matched only
            // by a service-type-and-code row (CODE8) and a catch-all row (CODE16) gets CODE8's
            // account. The two chains are evaluated separately, so a matched mapping with a null
            // CM24_DESC lets GL_DESC fall through to a later level's description. CURR and
            // CURR_DESC use the customer currency when DM01_SITE is 0 and the site currency
            // otherwise. DISTINCT merges only rows that agree in every selected column.
            strQuery += "    SELECT DISTINCT ISNULL(CODE1.GLNU, ISNULL(CODE2.GLNU, ISNULL(CODE3.GLNU, ISNULL(CODE4.GLNU, ISNULL(CODE5.GLNU, ISNULL(CODE6.GLNU, ISNULL(CODE7.GLNU, ISNULL(CODE8.GLNU, ISNULL(CODE9.GLNU, ISNULL(CODE10.GLNU, ISNULL(CODE11.GLNU, ISNULL(CODE12.GLNU, ISNULL(CODE13.GLNU, \r\n" +
                "\t\t        ISNULL(CODE14.GLNU, ISNULL(CODE15.GLNU, CODE16.GLNU))))))))))))))) AS GL_CODE,\r\n" +
                "\t\t        ISNULL(CODE1.CM24_DESC, ISNULL(CODE2.CM24_DESC, ISNULL(CODE3.CM24_DESC, ISNULL(CODE4.CM24_DESC, ISNULL(CODE5.CM24_DESC, ISNULL(CODE6.CM24_DESC, ISNULL(CODE7.CM24_DESC, ISNULL(CODE8.CM24_DESC, ISNULL(CODE9.CM24_DESC, ISNULL(CODE10.CM24_DESC, ISNULL(CODE11.CM24_DESC, ISNULL(CODE12.CM24_DESC, ISNULL(CODE13.CM24_DESC, \r\n" +
                "\t\t        ISNULL(CODE14.CM24_DESC, ISNULL(CODE15.CM24_DESC, CODE16.CM24_DESC))))))))))))))) AS GL_DESC, \r\n" +
                "\t\t\t\tISNULL(CP01_INTERCO, 0) as gl_INTERCO, CASE WHEN DM01_SITE = 0 THEN CM03_CURR ELSE CM04_CURR END AS CURR, CASE WHEN DM01_SITE = 0 THEN A.CD08_DESC ELSE B.CD08_DESC END AS CURR_DESC,\r\n" +
                "                DM05_LINK AS DM01_ID, DM05_ID, DM05_RECTYPE, DM05_TDTE, DM05_AMNT, DM05_CODE, DM05_RTYPE, DM05_QTY, DEFERRED, DM01_CUST, DM01_SITE,  \r\n" +
                "\t\t\t\tcase dm01_site when 0 then CM03_NAME else CM04_NAME end as AccntName, DM01_INVC, DM01_TRANTYPE,";
            // With byFacility, the CM05_CYCL and CD17_DESC output columns carry the facility code
            // (blank when missing) and the facility name instead of the billing cycle. B lines,
            // GL01-linked Z lines and GL01-linked FT lines carry no facility, so they show a blank
            // code.
            if (byFacility)
            {
                strQuery += " ISNULL(FACILITYCODE, '') AS CM05_CYCL, FACILITY AS CD17_DESC, ";
            }
            else
            {
                strQuery += " CM05_CYCL, CD17_DESC, ";
            }
            // Period charge (B) lines come from GL01 in three parts. Rows of this close keep their
            // month and are deferred (1) when their year-month is after @enddate's, else earned
            // (0). Rows of earlier closes for @enddate's month appear twice: once as earned and
            // once negated with DEFERRED 2. An earlier 50.00 slice therefore adds 50.00 to earned
            // and -50.00 on the deferred side. DEFERRED_LINK turns 2 into bit 1 for the account
            // lookup. The INNER JOINs on #CD17 and #CD11 keep listed cycles and customer types
            // only. When the close has no PETT_CLOSEDATE, cp_GLEarnedDeferred has already run
            // earlier in the batch.
            strQuery += "  CM03_CUSTTYPE AS CM04_BUCD, CM03_CURR, CM04_CURR, CM05_TYPE, CD11_DESC AS CD01_DESC, CD05_DESC, A.CD08_DESC AS cm03currDesc,\r\n" +
                "                B.CD08_DESC as cm04currDesc,  CASE WHEN (CP01_INTERCO = 1) THEN '1' ELSE '0' end AS CP01_INTERCO, CODE_DESC, AMNT, monthval, yearval,\r\n" +
                "                CASE WHEN DM05_RECTYPE = 'A' THEN 'Service Activities' ELSE CASE WHEN DM05_RECTYPE = 'B' THEN 'Period Activities' ELSE CASE WHEN DM05_RECTYPE = 'L' THEN \r\n" +
                "                'Disposal' ELSE CASE WHEN DM05_RECTYPE = 'Z' THEN 'Miscellaneous'ELSE 'Tax' END END END END AS RECTYPE_DESC, \r\n" +
                "                REBATE, PETT_EDATE \r\n" +
                "                FROM (\r\n" +
                "                SELECT DM05_ID, DM05_LINK, DM05_RECTYPE, DM05_TDTE, DM05_AMNT, DM05_CODE, DM05_RTYPE, DM05_QTY, DEFERRED, DM01_CUST, DM01_SITE, DM01_INVC, \r\n" +
                "                CASE WHEN DM01_PBLE = 'X' THEN 'P' ELSE 'R' END AS DM01_TRANTYPE, ISNULL(CM05_CYCL,'') AS CM05_CYCL, CM03_NAME, CM03_CUSTTYPE, CM03_CURR, CM04_NAME, CM04_CURR,  \r\n" +
                "                CM05_TYPE, CODE_DESC, AMNT, monthval, yearval, PETT_EDATE, CASE WHEN DEFERRED = 0 THEN CAST(0 AS BIT) ELSE CAST(1 AS BIT) END AS DEFERRED_LINK,\r\n" +
                "                CASE WHEN DM01_PBLE = 'X' THEN 1 ELSE 0 END AS REBATE, [FACILITY], [FACILITYCODE] FROM (\r\n" +
                "                SELECT GL01_BID AS DM05_ID, DM05B_LINK AS DM05_LINK, 'B' AS DM05_RECTYPE, DM05B_TDTE AS DM05_TDTE, DM05B_AMNT AS DM05_AMNT, CM19_ACTV AS DM05_CODE, DM05B_RTYPE AS DM05_RTYPE, \r\n" +
                "                DM05B_QTY AS DM05_QTY, DEFERRED, GL01_CYCL as CM05_CYCL, CM03_NAME, CM03_CUSTTYPE, CM03_CURR, CM04_NAME, CM04_CURR, GL01_TYPE AS CM05_TYPE, CM12_DESC AS CODE_DESC,\r\n" +
                "                GL01_AMNT AS AMNT, GL01_MONTH as monthval, GL01_YEAR as yearval, GL01_PETT AS PETT, NULL AS [FACILITY], NULL AS [FACILITYCODE] FROM (\r\n" +
                "                SELECT GL01_CUST, GL01_SITE, GL01_BID, GL01_AMNT, GL01_CYCL, GL01_TYPE, GL01_MONTH, GL01_YEAR, GL01_PETT, \r\n" +
                "                CASE WHEN CAST(GL01_YEAR AS CHAR(4))+ RIGHT('0' + CAST(GL01_MONTH AS VARCHAR(2)),2) <=  CAST(year(@enddate) AS CHAR(4)) + RIGHT('0' + CAST(month(@enddate) as VARCHAR(2)), 2) THEN 0 ELSE 1 END AS DEFERRED \r\n" +
                "                FROM GL01 WHERE GL01_PETT = @pettid AND GL01_CUST BETWEEN @custfrom AND @custto AND GL01_BID IS NOT NULL\r\n" +
                "                UNION ALL -- add to the earned amount\r\n" +
                "                SELECT GL01_CUST, GL01_SITE, GL01_BID, GL01_AMNT, GL01_CYCL, GL01_TYPE, GL01_MONTH, GL01_YEAR, GL01_PETT, 0 AS DEFERRED \r\n" +
                "                FROM GL01 WHERE GL01_PETT < @pettid AND GL01_MONTH = month(@enddate) AND GL01_YEAR = year(@enddate) AND GL01_CUST BETWEEN @custfrom AND @custto AND GL01_BID IS NOT NULL\r\n" +
                "                UNION ALL -- substract from the deferred amount\r\n" +
                "                SELECT GL01_CUST, GL01_SITE, GL01_BID, -GL01_AMNT, GL01_CYCL, GL01_TYPE, GL01_MONTH, GL01_YEAR, GL01_PETT, 2 AS DEFERRED \r\n" +
                "                FROM GL01 WHERE GL01_PETT < @pettid AND GL01_MONTH = month(@enddate) AND Gl01_YEAR = year(@enddate) AND GL01_CUST BETWEEN @custfrom AND @custto AND GL01_BID IS NOT NULL\r\n" +
                "                )GL\r\n" +
                "                LEFT OUTER JOIN dm05b ON GL01_BID = DM05B_ID\r\n" +
                "                INNER JOIN #CD17 ON GL01_CYCL = code\r\n" +
                "                LEFT OUTER JOIN CM03 ON CM03_CUST = GL01_CUST \r\n" +
                "                INNER JOIN #CD11 ON ctype = CM03_CUSTTYPE\r\n" +
                "                LEFT OUTER JOIN CM04 ON GL01_CUST = CM04_CUST AND GL01_SITE = CM04_SITE\r\n" +
                "                LEFT OUTER JOIN CM19 ON CM19_ID = DM05B_ARATEID\r\n" +
                "                LEFT OUTER JOIN cm12 ON CM12_CODE = CM19_ACTV ";
            // With byFacility, B lines are kept by the facility of the invoice linked through
            // DM05B_LINK, a missing facility counting as ''. Without the invoice-facility setting
            // these lines have no facility, so '' IN (list) is one test for all of them. A list
            // such as '','F1' keeps every B line, and 'F1' alone drops every B line.
            if (byFacility)
            {
                if (TxCompanySettings.GLbyInvoiceFacility)
                {
                    strQuery += @" LEFT OUTER JOIN DM01 ON DM01_ID = DM05B_LINK
                            WHERE ISNULL(DM01_FCTY,'') IN (" + strFacilityList + ") ";
                }
                else
                {
                    strQuery += " WHERE '' IN (" + strFacilityList + ") ";
                }
            }
            // Service activity (A) lines of the close with a non-zero amount take site, service,
            // activity code and customer from the SM01 row with the same date, route and sequence.
            // The customer-range test drops lines that have no SM01 match. These lines are earned,
            // with month 0 and a zero GL01 amount, and carry no facility.
            strQuery += " UNION ALL\r\n" +
                "                SELECT DM05_ID, DM05_LINK, DM05_RECTYPE, DM05_TDTE, DM05_AMNT, DM05_CODE, DM05_RTYPE, DM05_QTY, DEFERRED, ISNULL(CM05_CYCL,'') AS CM05_CYCL, CM03_NAME, CM03_CUSTTYPE, \r\n" +
                "                CM03_CURR, CM04_NAME, CM04_CURR, CM05_TYPE, CODE_DESC, GL01_AMNT AS AMNT, monthval, yearval, PETT, [FACILITY], [FACILITYCODE] FROM (\r\n" +
                "                SELECT 'A' AS DM05_RECTYPE, DM05A_ID AS DM05_ID, DM05A_LINK AS DM05_LINK, SM01_SITE AS DM05_SSIT, SM01_SERV AS DM05_SERV, DM05A_TDTE AS DM05_TDTE,      \r\n" +
                "                DM05A_AMNT AS DM05_AMNT, DM05A_QTY AS DM05_QTY, SM01_ACTV AS DM05_CODE, DM05A_PERIODCLOSEID AS DM05_PERIODCLOSEID, DM05A_RTYPE AS DM05_RTYPE, \r\n" +
                "                DM05A_ADJR AS DM05_ADJR, SM01_CUST AS DM05_CUST, CM12_DESC AS CODE_DESC, 0 AS DEFERRED, 0 as monthval, 0 as yearval, 0 AS PETT, 0.00 AS GL01_AMNT, NULL AS [FACILITY], NULL AS [FACILITYCODE]\r\n" +
                "                FROM (SELECT * FROM dm05a WHERE DM05A_PERIODCLOSEID = @pettid AND DM05A_AMNT <> 0)DM05A\r\n" +
                "                LEFT OUTER JOIN sm01 ON DM05A_TDTE = SM01_DATE AND DM05A_ROUT = SM01_ROUT AND DM05A_SEQU = SM01_SEQU\r\n" +
                "                LEFT OUTER JOIN cm12 ON CM12_CODE = SM01_ACTV \r\n" +
                "                LEFT OUTER JOIN DM01 ON DM01_ID = DM05A_LINK\r\n" +
                "                WHERE SM01_CUST BETWEEN @custfrom AND @custto ";
            // A lines get the same facility rule as B lines, added with AND to the customer test;
            // DM01 is already joined in this part.
            if (byFacility)
            {
                if (TxCompanySettings.GLbyInvoiceFacility)
                {
                    strQuery += " AND ISNULL(DM01_FCTY,'') IN (" + strFacilityList + ") ";
                }
                else
                {
                    strQuery += " AND '' IN (" + strFacilityList + ") ";
                }
            }
            // Each part joined by UNION ALL must list the same columns in the same order as the A
            // part, because the union matches columns by position.
            strQuery += " UNION ALL ";
            // DeferTaxes, read from a TxCompany built on each call, chooses between tax lines
            // spread through GL01 plus the remaining ones, and every tax line reported once as
            // earned.
            if (new TxObjects.TxCompany(true).DeferTaxes)
            {
                // Deferred taxes use the same three-part GL01 split as B lines, keyed by GL01_TID,
                // which joins DM05FTD and through it DM05FT; ID, amount and quantity come from the
                // detail row where it exists. The year-month test compares text made of the year
                // followed by a zero-padded month. Month 3 becomes 03 and so sorts before 10;
                // without padding, 10 would sort before 3. These rows carry no facility.
                strQuery += @"-- taxes associated with period charges / surcharges for p. charges
                SELECT 'FT' AS DM05_RECTYPE, ISNULL(DM05FTD_ID, DM05FT_ID) AS DM05_ID, DM05FT_LINK AS DM05_LINK, DM05FT_SSIT AS DM05_SSIT, DM05FT_SERV AS DM05_SERV, DM05FT_TDTE AS DM05_TDTE, 
                ISNULL(DM05FTD_AMNT, DM05FT_AMNT) AS DM05_AMNT, ISNULL(DM05FTD_QTY, DM05FT_QTY) AS DM05_QTY, DM05FT_CODE AS DM05_CODE, DM05FT_PERIODCLOSEID AS DM05_PERIODCLOSEID, DM05FT_RTYPE AS DM05_RTYPE, 
                DM05FT_ADJR AS DM05_ADJR, DM01_CUST AS DM05_CUST, CM20_DESC AS CODE_DESC, ISNULL(DEFERRED, 0) AS DEFERRED, ISNULL(GL01_MONTH, 0) as monthval, ISNULL(GL01_YEAR, 0) as yearval, 
                ISNULL(GL01_PETT, 0) AS PETT, GL01_AMNT, NULL AS [FACILITY], NULL AS [FACILITYCODE] 
                FROM 
                (SELECT GL01_TID, GL01_AMNT, GL01_CYCL, GL01_TYPE, GL01_MONTH, GL01_YEAR, GL01_PETT, 
                CASE WHEN CAST(GL01_YEAR AS CHAR(4))+ RIGHT('0' + CAST(GL01_MONTH AS VARCHAR(2)),2) <=  CAST(year(@enddate) AS CHAR(4)) + RIGHT('0' + CAST(month(@enddate) as VARCHAR(2)), 2) THEN 0 ELSE 1 END AS DEFERRED 
                FROM GL01 WHERE GL01_PETT = @pettid AND GL01_CUST BETWEEN @custfrom AND @custto AND GL01_TID IS NOT NULL
                UNION ALL -- add to the earned amount
                SELECT GL01_TID, GL01_AMNT, GL01_CYCL, GL01_TYPE, GL01_MONTH, GL01_YEAR, GL01_PETT, 0 AS DEFERRED 
                FROM GL01 WHERE GL01_PETT < @pettid AND GL01_MONTH = month(@enddate) AND GL01_YEAR = year(@enddate) AND GL01_CUST BETWEEN @custfrom AND @custto AND GL01_TID IS NOT NULL
                UNION ALL -- substract from the deferred amount
                SELECT GL01_TID, -GL01_AMNT, GL01_CYCL, GL01_TYPE, GL01_MONTH, GL01_YEAR, GL01_PETT, 2 AS DEFERRED 
                FROM GL01 WHERE GL01_PETT < @pettid AND GL01_MONTH = month(@enddate) AND Gl01_YEAR = year(@enddate) AND GL01_CUST BETWEEN @custfrom AND @custto AND GL01_TID IS NOT NULL
                )GL 
                LEFT OUTER JOIN DM05FTD ON GL01_TID = DM05FTD_ID
                LEFT OUTER JOIN DM05FT ON DM05FTD_FTID = DM05FT_ID
                LEFT OUTER JOIN cm20 ON CM20_CODE = DM05FT_CODE 
                LEFT OUTER JOIN dm01 ON DM01_ID = DM05FT_LINK
                ";
                // The facility rule here matches the one for B lines, using the invoice joined
                // through DM05FT_LINK.
                if (byFacility)
                {
                    if (TxCompanySettings.GLbyInvoiceFacility)
                    {
                        strQuery += " WHERE ISNULL(DM01_FCTY,'') IN (" + strFacilityList + ") ";
                    }
                    else
                    {
                        strQuery += " WHERE '' IN (" + strFacilityList + ") ";
                    }
                }
                // The second tax part adds tax lines of the close whose DM05FTD detail ID appears
                // in no GL01_TID of any close. That is checked through the DISTINCT lookup and the
                // GL01_TID IS NULL test appended below. A DM05FT row with no detail rows also
                // passes, because the left joins leave GL01_TID NULL; its own ID and amount are
                // used then. These lines are earned, with month 0.
                strQuery += @" UNION ALL
                -- taxes not associated with period charges (or GL01 records don't exist)
                SELECT 'FT' AS DM05_RECTYPE, ISNULL(DM05FTD_ID, DM05FT_ID) AS DM05_ID, DM05FT_LINK AS DM05_LINK, DM05FT_SSIT AS DM05_SSIT, DM05FT_SERV AS DM05_SERV, DM05FT_TDTE AS DM05_TDTE, 
                ISNULL(DM05FTD_AMNT, DM05FT_AMNT) AS DM05_AMNT,ISNULL(DM05FTD_QTY, DM05FT_QTY) AS DM05_QTY, DM05FT_CODE AS DM05_CODE, DM05FT_PERIODCLOSEID AS DM05_PERIODCLOSEID, DM05FT_RTYPE AS DM05_RTYPE, 
                DM05FT_ADJR AS DM05_ADJR, DM01_CUST AS DM05_CUST, CM20_DESC AS CODE_DESC, 0 AS DEFERRED, 0 as monthval, 0 as yearval, 
                0 AS PETT, 0.00 AS GL01_AMNT, LM01_NAME AS [FACILITY], LM01_DSTE AS [FACILITYCODE] 
                FROM (SELECT * FROM dm05ft WHERE DM05FT_PERIODCLOSEID = @pettid)DM05FT
                LEFT OUTER JOIN DM05FTD ON DM05FT_ID = DM05FTD_FTID
                LEFT OUTER JOIN (SELECT DISTINCT GL01_TID FROM GL01 WHERE GL01_TID IS NOT NULL) GL ON GL01_TID = DM05FTD_ID
                LEFT OUTER JOIN dm01 ON DM01_ID = DM05FT_LINK
                LEFT OUTER JOIN cm20 ON CM20_CODE = DM05FT_CODE ";

                // The tax facility comes either from the invoice's DM01_FCTY or from the charge
                // being taxed. In the second case, DM05FTD_TRAN starts with L or Z and the rest is
                // that line's ID. A value such as L123 looks up DM05L row 123, its LM02 row and
                // LM02_DSTE, while a Z value goes through DM05Z to MT02_FCTY.
                if (TxCompanySettings.GLbyInvoiceFacility)
                {
                    strQuery += " LEFT OUTER JOIN LM01 ON LM01_DSTE = DM01_FCTY ";
                }
                else
                {
                    strQuery += @" LEFT OUTER JOIN DM05L ON DM05L_ID = substring(DM05FTD_TRAN, 2, len(DM05FTD_TRAN) -1) AND left(DM05FTD_TRAN, 1) = 'L'
                        LEFT OUTER JOIN DM05Z ON DM05Z_ID = substring(DM05FTD_TRAN, 2, len(DM05FTD_TRAN) -1) AND left(DM05FTD_TRAN, 1) = 'Z'
                        LEFT OUTER JOIN LM02 ON DM05L_DTID = LM02_ID
                        LEFT OUTER JOIN MT02 ON DM05Z_REFN = MT02_REFR 
                        LEFT OUTER JOIN LM01 ON LM01_DSTE = ISNULL(LM02_DSTE, MT02_FCTY) ";
                }
                // GL01_TID IS NULL keeps only detail rows absent from GL01, so a tax detail never
                // comes out of both tax parts. The customer test also drops lines with no invoice,
                // since DM01_CUST is then NULL.
                strQuery += " WHERE DM01_CUST BETWEEN @custfrom AND @custto AND GL01_TID IS NULL ";
                if (byFacility)
                {
                    strQuery += " AND ISNULL(LM01_DSTE, '') IN (" + strFacilityList + ") ";
                }
            }
            else
            {
                // When taxes are not deferred, each tax line of the close is reported as earned
                // with month 0, without any GL01 lookup.
                strQuery += @" 
                SELECT 'FT' AS DM05_RECTYPE, ISNULL(DM05FTD_ID, DM05FT_ID) AS DM05_ID, DM05FT_LINK AS DM05_LINK, DM05FT_SSIT AS DM05_SSIT, DM05FT_SERV AS DM05_SERV, DM05FT_TDTE AS DM05_TDTE, 
                ISNULL(DM05FTD_AMNT, DM05FT_AMNT) AS DM05_AMNT,ISNULL(DM05FTD_QTY, DM05FT_QTY) AS DM05_QTY, DM05FT_CODE AS DM05_CODE, DM05FT_PERIODCLOSEID AS DM05_PERIODCLOSEID, DM05FT_RTYPE AS DM05_RTYPE, 
                DM05FT_ADJR AS DM05_ADJR, DM01_CUST AS DM05_CUST, CM20_DESC AS CODE_DESC, 0 AS DEFERRED, 0 as monthval, 0 as yearval, 
                0 AS PETT, 0.00 AS GL01_AMNT, LM01_NAME AS [FACILITY], LM01_DSTE AS [FACILITYCODE] 
                FROM (SELECT * FROM dm05ft WHERE DM05FT_PERIODCLOSEID = @pettid)DM05FT
                LEFT OUTER JOIN DM05FTD ON DM05FT_ID = DM05FTD_FTID
                LEFT OUTER JOIN dm01 ON DM01_ID = DM05FT_LINK
                LEFT OUTER JOIN cm20 ON CM20_CODE = DM05FT_CODE ";
                if (TxCompanySettings.GLbyInvoiceFacility)
                {
                    strQuery += " LEFT OUTER JOIN LM01 ON LM01_DSTE = DM01_FCTY ";
                }
                else
                {
                    strQuery += @"LEFT OUTER JOIN DM05L ON DM05L_ID = substring(DM05FTD_TRAN, 2, len(DM05FTD_TRAN) -1) AND left(DM05FTD_TRAN, 1) = 'L'
                        LEFT OUTER JOIN DM05Z ON DM05Z_ID = substring(DM05FTD_TRAN, 2, len(DM05FTD_TRAN) -1) AND left(DM05FTD_TRAN, 1) = 'Z'
                        LEFT OUTER JOIN LM02 ON DM05L_DTID = LM02_ID
                        LEFT OUTER JOIN MT02 ON DM05Z_REFN = MT02_REFR 
                        LEFT OUTER JOIN LM01 ON LM01_DSTE = ISNULL(LM02_DSTE, MT02_FCTY)  ";
                }
                strQuery += " WHERE DM01_CUST BETWEEN @custfrom AND @custto ";
                if (byFacility)
                {
                    strQuery += " AND ISNULL(LM01_DSTE, '') IN (" + strFacilityList + ") ";
                }
            }
            // Disposal (L) lines of the close with a non-zero amount take site, service, material
            // code and customer from LM02 and are earned with month 0. The test on LM02_CUST drops
            // any line whose LM02 row is missing.
            strQuery += @" UNION ALL     
                SELECT 'L' AS DM05_RECTYPE, DM05L_ID AS DM05_ID, DM05L_LINK AS DM05_LINK, LM02_SITE AS DM05_SSIT, LM02_SERV AS DM05_SERV, DM05L_TDTE AS DM05_TDTE,      
                DM05L_AMNT AS DM05_AMNT, DM05L_QTY AS DM05_QTY, LM02_MATL AS DM05_CODE, DM05L_PERIODCLOSEID AS DM05_PERIODCLOSEID, DM05L_RTYPE AS DM05_RTYPE, 
                DM05L_ADJR AS DM05_ADJR, LM02_CUST AS DM05_CUST, LM04_DESC AS CODE_DESC, 0 AS DEFERRED, 0 as monthval, 0 as yearval, 0 AS PETT, 0.00 AS GL01_AMNT, LM01_NAME AS [FACILITY], LM01_DSTE AS [FACILITYCODE] 
                FROM (SELECT * FROM dm05l WHERE DM05L_PERIODCLOSEID = @pettid AND DM05L_AMNT <> 0)DM05L
                LEFT OUTER JOIN lm02 ON DM05L_DTID = LM02_ID
                LEFT OUTER JOIN lm04 ON LM04_CODE = LM02_MATL
                LEFT OUTER JOIN DM01 ON DM01_ID = DM05L_LINK ";
            // The disposal facility is the invoice's DM01_FCTY under the invoice-facility setting,
            // else LM02_DSTE; the matching LM01 row supplies FACILITY and FACILITYCODE.
            if (TxCompanySettings.GLbyInvoiceFacility)
            {
                strQuery += " LEFT OUTER JOIN LM01 ON LM01_DSTE = DM01_FCTY ";
            }
            else
            {
                strQuery += " LEFT OUTER JOIN LM01 ON LM01_DSTE = LM02_DSTE ";
            }
            strQuery += " WHERE LM02_CUST BETWEEN @custfrom AND @custto ";
            if (byFacility)
            {
                strQuery += " AND ISNULL(LM01_DSTE, '') IN (" + strFacilityList + ") ";
            }
            // Surcharge (Z) lines held in GL01 use the same three-part split through GL01_ZID and
            // take site, service, code and customer from the MT02 row matched on DM05Z_REFN. Their
            // customer range is tested only on GL01_CUST, and they carry no facility.
            strQuery += @" UNION ALL 
                 -- all surcharges linked to a period charge 
                SELECT 'Z' AS DM05_RECTYPE, DM05Z_ID AS DM05_ID, DM05Z_LINK AS DM05_LINK, MT02_SITE AS DM05_SSIT, MT02_SERV AS DM05_SERV, DM05Z_TDTE AS DM05_TDTE,      
                DM05Z_AMNT AS DM05_AMNT, DM05Z_QTY AS DM05_QTY, MT02_CODE AS DM05_CODE, DM05Z_PERIODCLOSEID AS DM05_PERIODCLOSEID, DM05Z_RTYPE AS DM05_RTYPE, 
                DM05Z_ADJR AS DM05_ADJR, MT02_CUST AS DM05_CUST, MT00_DESC AS CODE_DESC, ISNULL(DEFERRED, 0) AS DEFERRED, ISNULL(GL01_MONTH, 0) as monthval, ISNULL(GL01_YEAR, 0) as yearval, 
                ISNULL(GL01_PETT, 0) AS PETT, GL01_AMNT, NULL AS [FACILITY], NULL AS [FACILITYCODE] 
                FROM (
                SELECT GL01_ZID, GL01_AMNT, GL01_CYCL, GL01_TYPE, GL01_MONTH, GL01_YEAR, GL01_PETT, 
                CASE WHEN CAST(GL01_YEAR AS CHAR(4))+ RIGHT('0' + CAST(GL01_MONTH AS VARCHAR(2)),2) <=  CAST(year(@enddate) AS CHAR(4)) + RIGHT('0' + CAST(month(@enddate) as VARCHAR(2)), 2) THEN 0 ELSE 1 END AS DEFERRED 
                FROM GL01 WHERE GL01_PETT = @pettid AND GL01_CUST BETWEEN @custfrom AND @custto AND GL01_ZID IS NOT NULL
                UNION ALL -- add to the earned amount
                SELECT GL01_ZID, GL01_AMNT, GL01_CYCL, GL01_TYPE, GL01_MONTH, GL01_YEAR, GL01_PETT, 0 AS DEFERRED 
                FROM GL01 WHERE GL01_PETT < @pettid AND GL01_MONTH = month(@enddate) AND GL01_YEAR = year(@enddate) AND GL01_CUST BETWEEN @custfrom AND @custto AND GL01_ZID IS NOT NULL
                UNION ALL -- substract from the deferred amount
                SELECT GL01_ZID, -GL01_AMNT, GL01_CYCL, GL01_TYPE, GL01_MONTH, GL01_YEAR, GL01_PETT, 2 AS DEFERRED 
                FROM GL01 WHERE GL01_PETT < @pettid AND GL01_MONTH = month(@enddate) AND Gl01_YEAR = year(@enddate) AND GL01_CUST BETWEEN @custfrom AND @custto AND GL01_ZID IS NOT NULL
                )GL
                LEFT OUTER JOIN DM05Z ON GL01_ZID = DM05Z_ID
                LEFT OUTER JOIN mt02 ON DM05Z_REFN=MT02_REFR
                LEFT OUTER JOIN mt00 ON MT00_CODE = MT02_CODE                
                 ";
            // DM01 is joined only in the invoice-facility branch, the one place this part reads
            // DM01_FCTY. Without that setting, the same '' IN (...) test as for B lines keeps all
            // of these lines or none.
            if (byFacility)
            {
                if (TxCompanySettings.GLbyInvoiceFacility)
                {
                    strQuery += @" LEFT OUTER JOIN DM01 ON DM01_ID = DM05Z_LINK
                                    WHERE ISNULL(DM01_FCTY,'') IN (" + strFacilityList + ") ";
                }
                else
                {
                    strQuery += " WHERE '' IN (" + strFacilityList + ") ";
                }
            }
            // Surcharges of the close are limited to rtype A, or rtype C whose DM05Z_REFN does not
            // start with the prefix in the filter. AND binds tighter than OR, so the prefix test
            // applies only to rtype C. These lines are earned, with month 0.
            strQuery += @" 
                -- all transactions not linked to a period charge (or GL01 records do not exist)
                UNION ALL 
                SELECT 'Z' AS DM05_RECTYPE, DM05Z_ID AS DM05_ID, DM05Z_LINK AS DM05_LINK, MT02_SITE AS DM05_SSIT, MT02_SERV AS DM05_SERV, DM05Z_TDTE AS DM05_TDTE,      
                DM05Z_AMNT AS DM05_AMNT, DM05Z_QTY AS DM05_QTY, MT02_CODE AS DM05_CODE, DM05Z_PERIODCLOSEID AS DM05_PERIODCLOSEID, DM05Z_RTYPE AS DM05_RTYPE, 
                DM05Z_ADJR AS DM05_ADJR, MT02_CUST AS DM05_CUST, MT00_DESC AS CODE_DESC, 0 AS DEFERRED, 0 as monthval, 0 as yearval, 
                0 AS PETT, 0.00 AS GL01_AMNT, LM01_NAME AS [FACILITY], LM01_DSTE AS [FACILITYCODE] 
                FROM (SELECT * FROM dm05z WHERE DM05Z_PERIODCLOSEID = @pettid AND (left(DM05Z_REFN,2) <> '~~' AND DM05Z_RTYPE = 'C' OR DM05Z_RTYPE = 'A'))DM05Z
                LEFT OUTER JOIN mt02 ON DM05Z_REFN=MT02_REFR
                LEFT OUTER JOIN (SELECT DISTINCT GL01_ZID FROM GL01 WHERE GL01_ZID IS NOT NULL) GL ON GL01_ZID = DM05Z_ID
                LEFT OUTER JOIN mt00 ON MT00_CODE = MT02_CODE  ";
            // Facility for these surcharges comes from the invoice under the invoice-facility
            // setting, else from MT02_FCTY of the matching MT02 row.
            if (TxCompanySettings.GLbyInvoiceFacility)
            {
                strQuery += @"  LEFT OUTER JOIN DM01 ON DM01_ID = DM05Z_LINK
                            LEFT OUTER JOIN LM01 ON LM01_DSTE = DM01_FCTY ";
            }
            else
            {
                strQuery += @" 
                            LEFT OUTER JOIN LM01 ON LM01_DSTE = MT02_FCTY ";
            }
            // GL01_ZID IS NULL excludes any surcharge that GL01 holds for any close, so it pairs
            // with the GL01-linked part above. The MT02_CUST test also drops lines with no MT02
            // match.
            strQuery += " WHERE MT02_CUST BETWEEN @custfrom AND @custto AND GL01_ZID IS NULL";
            if (byFacility)
            {
                strQuery += " AND ISNULL(LM01_DSTE, '') IN (" + strFacilityList + ") ";
            }
            // The A, FT, L and Z parts are wrapped as DM. CM05 supplies cycle and service type by
            // customer, site and service, and the INNER JOIN on #CD11 keeps listed customer types,
            // which drops lines with no CM03 row. The WHERE keeps lines whose cycle is in sBC or
            // is NULL. After the B part joins in, DM01 adds invoice data, and PETT_EDATE comes
            // from the PETT row of the GL01 close a line was read from. Ticket lines from DM05C
            // follow. They get invoice text built from the prefix, LF05H facility, a space and
            // LF05H number, plus zero AMNT and month, earned status and no rebate.
            strQuery +=
                @")DM  
                LEFT OUTER JOIN CM05 ON CM05_CUST = DM05_CUST AND DM05_SSIT = CM05_SITE AND DM05_SERV = CM05_SERV
                LEFT OUTER JOIN CM03 ON CM03_CUST = DM05_CUST 
                INNER JOIN #CD11 ON ctype = CM03_CUSTTYPE
                LEFT OUTER JOIN cm04 ON CM04_CUST = DM05_CUST AND CM04_SITE = DM05_SSIT
                WHERE CM05_CYCL IN (" + sBC + ") OR CM05_CYCL IS NULL" +
                @"
                )DM05
                LEFT OUTER JOIN dm01 ON DM01_ID = DM05_LINK
                LEFT OUTER JOIN PETT ON PETT_ID = PETT
                UNION ALL
                SELECT DM05_ID, DM05_LINK, DM05_RECTYPE, DM05_TDTE, DM05_AMNT, DM05_CODE, DM05_RTYPE, DM05_QTY, 0 AS DEFERRED, LF05H_CUST AS DM01_CUST, 0 AS DM01_SITE, 
                '*T*' + LF05H_FCTY + ' ' + CAST(LF05H_NUMB as varchar(20)) AS DM01_INVC, 'R' AS DM01_TRANTYPE, NULL AS CM05_CYCL, CM03_NAME, CM03_CUSTTYPE, CM03_CURR, 
                '' as CM04_NAME, '' AS CM04_CURR, NULL AS CM05_TYPE, ISNULL(LM04_DESC, ISNULL(MT00_DESC, CM20_DESC)) AS CODE_DESC, 0 AS AMNT, 0 AS monthval, 0 AS yearval, NULL AS PETT_EDATE,
                CAST(0 AS BIT ) AS DEFERRED_LINK, 0 AS REBATE, LM01_NAME AS [FACILITY], LM01_DSTE AS [FACILITYCODE] 
                FROM (
                SELECT DM05C_RECTYPE AS DM05_RECTYPE, DM05C_ID AS DM05_ID, DM05C_TICKID AS DM05_LINK, NULL AS DM05_SSIT, NULL AS DM05_SERV, DM05C_TDTE AS DM05_TDTE, 
                DM05C_AMNT AS DM05_AMNT, DM05C_QTY AS DM05_QTY, DM05C_CODE AS DM05_CODE, DM05C_PERIODCLOSEID AS DM05_PERIODCLOSEID, 'C' AS DM05_RTYPE, 
                NULL AS DM05_ADJR
                from DM05C WHERE dm05C_periodcloseid= @pettid and DM05C_AMNT <> 0.00)DM05C
                INNER JOIN LF05H ON LF05H_ID = DM05_LINK
                LEFT OUTER JOIN CM03 ON CM03_CUST = LF05H_CUST 
                INNER JOIN #CD11 ON ctype = CM03_CUSTTYPE
                LEFT OUTER JOIN lm04 ON DM05_CODE = LM04_CODE AND DM05_RECTYPE = 'L'
                LEFT OUTER JOIN mt00 ON DM05_CODE = MT00_CODE AND DM05_RECTYPE = 'Z'
                LEFT OUTER JOIN cm20 ON CM20_CODE = DM05_CODE AND DM05_RECTYPE = 'FT'
                LEFT OUTER JOIN LM01 ON LM01_DSTE = LF05H_FCTY
                WHERE LF05H_CUST BETWEEN @custfrom AND @custto ";
            // Ticket lines take their facility from LF05H_FCTY under either setting, so this
            // filter needs no setting check.
            if (byFacility)
            {
                strQuery += " AND ISNULL(LM01_DSTE,'') IN (" + strFacilityList + ") ";
            }
            // #GLCODE holds mapping rows per rectype: CM23A rows serve both A and B, CM23B serves
            // L, CM23C serves Z and CM23D serves FT, and FCTY is null for A and B. Each of the
            // sixteen joins requires rectype, DEFE = DEFERRED_LINK, INTE = CP01_INTERCO (null as
            // 0) and REBA = REBATE to match. For customer type, service type, code and facility,
            // each join either demands equality or a NULL mapping value, as its bit pattern shows.
            // A line whose FACILITYCODE or CM05_TYPE is NULL never satisfies an equality, so only
            // the levels with that mapping column NULL can serve it.
            strQuery += @")TBL
                LEFT OUTER JOIN CP01 ON CP01_CUST = DM01_CUST AND CP01_SITE IS NULL
                LEFT OUTER JOIN cd11 ON CD11_CODE = CM03_CUSTTYPE
                LEFT OUTER JOIN cd17 ON CD17_CODE = CM05_CYCL
                LEFT OUTER JOIN cd05 ON CD05_CODE = CM05_TYPE
                LEFT OUTER JOIN cd08 as A on A.CD08_CODE = CM03_CURR
                LEFT OUTER JOIN cd08 as B on B.CD08_CODE = CM04_CURR 
				-- all combinations of customer type, service type, code, facility
				-- 1111 - all codes match                  
				LEFT OUTER JOIN #GLCODE CODE1 ON DM05_RECTYPE = CODE1.RECTYPE AND CM05_TYPE = CODE1.SERV AND CM03_CUSTTYPE = CODE1.CUSTTYPE AND 
					DM05_CODE = CODE1.CODE AND FACILITYCODE = CODE1.FCTY AND DEFERRED_LINK = CODE1.DEFE AND ISNULL(CP01_INTERCO, 0) = CODE1.INTE AND TBL.REBATE = CODE1.REBA    
				-- 0111 - no cust type (service type, facility and code match)
					LEFT OUTER JOIN #GLCODE CODE2 ON DM05_RECTYPE = CODE2.RECTYPE AND CM05_TYPE = CODE2.SERV AND CODE2.CUSTTYPE IS NULL AND 
					DM05_CODE = CODE2.CODE AND FACILITYCODE = CODE2.FCTY AND DEFERRED_LINK = CODE2.DEFE AND ISNULL(CP01_INTERCO, 0) = CODE2.INTE AND TBL.REBATE = CODE2.REBA 				   
				-- 1011 - no service type (customer type, facility and code match)   
				LEFT OUTER JOIN #GLCODE CODE3 ON DM05_RECTYPE = CODE3.RECTYPE AND CODE3.SERV IS NULL AND CM03_CUSTTYPE = CODE3.CUSTTYPE AND 
					DM05_CODE = CODE3.CODE AND FACILITYCODE = CODE3.FCTY AND DEFERRED_LINK = CODE3.DEFE AND ISNULL(CP01_INTERCO,0) = CODE3.INTE AND TBL.REBATE = CODE3.REBA    					
				-- 1101 no code (customer types, sevice type and facility match) 
				LEFT OUTER JOIN #GLCODE CODE4 ON DM05_RECTYPE = CODE4.RECTYPE AND CM05_TYPE = CODE4.SERV AND CM03_CUSTTYPE = CODE4.CUSTTYPE AND 
					CODE4.CODE IS NULL AND FACILITYCODE = CODE4.FCTY AND DEFERRED_LINK = CODE4.DEFE AND ISNULL(CP01_INTERCO,0) = CODE4.INTE AND TBL.REBATE = CODE4.REBA    				
				-- 1110 - no facility (customer type, service type, code match)
				LEFT OUTER JOIN #GLCODE CODE5 ON DM05_RECTYPE = CODE5.RECTYPE AND CM05_TYPE = CODE5.SERV AND CM03_CUSTTYPE = CODE5.CUSTTYPE AND 
					DM05_CODE = CODE5.CODE AND CODE5.FCTY IS NULL AND DEFERRED_LINK = CODE5.DEFE AND ISNULL(CP01_INTERCO,0) = CODE5.INTE AND TBL.REBATE = CODE5.REBA    				
				-- 0011 - no customer type, service type (code, facility match)
				LEFT OUTER JOIN #GLCODE CODE6 ON DM05_RECTYPE = CODE6.RECTYPE AND CODE6.SERV IS NULL AND CODE6.CUSTTYPE IS NULL AND 
					DM05_CODE = CODE6.CODE AND FACILITYCODE = CODE6.FCTY AND DEFERRED_LINK = CODE6.DEFE AND ISNULL(CP01_INTERCO,0) = CODE6.INTE AND TBL.REBATE = CODE6.REBA    				
				-- 1010 - no service type, facility (customer type, code match)
				LEFT OUTER JOIN #GLCODE CODE7 ON DM05_RECTYPE = CODE7.RECTYPE AND CODE7.SERV IS NULL AND CM03_CUSTTYPE = CODE7.CUSTTYPE AND 
					DM05_CODE = CODE7.CODE AND CODE7.FCTY IS NULL AND DEFERRED_LINK = CODE7.DEFE AND ISNULL(CP01_INTERCO,0) = CODE7.INTE AND TBL.REBATE = CODE7.REBA    
				-- 0110 - no customer type, facility (service type, code match)
				LEFT OUTER JOIN #GLCODE CODE8 ON DM05_RECTYPE = CODE8.RECTYPE AND CM05_TYPE = CODE8.SERV AND CODE8.CUSTTYPE IS NULL AND 
					DM05_CODE = CODE8.CODE AND CODE8.FCTY IS NULL AND DEFERRED_LINK = CODE8.DEFE AND ISNULL(CP01_INTERCO,0) = CODE8.INTE AND TBL.REBATE = CODE8.REBA    							
				-- 1100 - no facility, code (customer type, service type match)
				LEFT OUTER JOIN #GLCODE CODE9 ON DM05_RECTYPE = CODE9.RECTYPE AND CM05_TYPE = CODE9.SERV AND CM03_CUSTTYPE = CODE9.CUSTTYPE AND 
					CODE9.CODE IS NULL AND CODE9.FCTY IS NULL AND DEFERRED_LINK = CODE9.DEFE AND ISNULL(CP01_INTERCO,0) = CODE9.INTE AND TBL.REBATE = CODE9.REBA    				
				-- 0101 - no customer type, code (service type, facility match)
				LEFT OUTER JOIN #GLCODE CODE10 ON DM05_RECTYPE = CODE10.RECTYPE AND CM05_TYPE = CODE10.SERV AND CODE10.CUSTTYPE IS NULL AND 
					CODE10.CODE IS NULL AND FACILITYCODE = CODE10.FCTY AND DEFERRED_LINK = CODE10.DEFE AND ISNULL(CP01_INTERCO,0) = CODE10.INTE AND TBL.REBATE = CODE10.REBA
				-- 1001 - no service type, code (customer type, facility match)
				LEFT OUTER JOIN #GLCODE CODE11 ON DM05_RECTYPE = CODE11.RECTYPE AND CODE11.SERV IS NULL AND CM03_CUSTTYPE = CODE11.CUSTTYPE AND 
					CODE11.CODE IS NULL AND FACILITYCODE = CODE11.FCTY AND DEFERRED_LINK = CODE11.DEFE AND ISNULL(CP01_INTERCO,0) = CODE11.INTE AND TBL.REBATE = CODE11.REBA				    				
				-- 0010 - no customer types, service type, facility (code match)    
					LEFT OUTER JOIN #GLCODE CODE12 ON DM05_RECTYPE = CODE12.RECTYPE AND CODE12.SERV IS NULL AND CODE12.CUSTTYPE IS NULL AND
					DM05_CODE = CODE12.CODE AND CODE12.FCTY IS NULL AND DEFERRED_LINK = CODE12.DEFE AND ISNULL(CP01_INTERCO, 0) = CODE12.INTE AND TBL.REBATE = CODE12.REBA   
				-- 0100 - no customer types, code, facility (service type match )  
					LEFT OUTER JOIN #GLCODE CODE13 ON DM05_RECTYPE = CODE13.RECTYPE AND CM05_TYPE = CODE13.SERV AND CODE13.CUSTTYPE IS NULL AND
					CODE13.CODE IS NULL AND CODE13.FCTY IS NULL AND DEFERRED_LINK = CODE13.DEFE AND ISNULL(CP01_INTERCO, 0) = CODE13.INTE AND TBL.REBATE = CODE13.REBA    
				-- 1000 - no service type, code, facility (customer type match)
				    LEFT OUTER JOIN #GLCODE CODE14 ON DM05_RECTYPE = CODE14.RECTYPE AND CODE14.SERV IS NULL AND CODE14.CUSTTYPE = CM03_CUSTTYPE AND
				    CODE14.CODE IS NULL AND CODE14.FCTY IS NULL AND DEFERRED_LINK = CODE14.DEFE AND ISNULL(CP01_INTERCO, 0) = CODE14.INTE AND TBL.REBATE = CODE14.REBA
				-- 0001 - no customer type, service type, code (facility match)
				LEFT OUTER JOIN #GLCODE CODE15 ON DM05_RECTYPE = CODE15.RECTYPE AND CODE15.SERV IS NULL AND CODE15.CUSTTYPE IS NULL AND 
					CODE15.CODE IS NULL AND FACILITYCODE = CODE15.FCTY AND DEFERRED_LINK = CODE15.DEFE AND ISNULL(CP01_INTERCO,0) = CODE15.INTE AND TBL.REBATE = CODE15.REBA    								    
                -- 0000 all are ALL  
				    LEFT OUTER JOIN #GLCODE CODE16 ON DM05_RECTYPE = CODE16.RECTYPE AND CODE16.SERV IS NULL AND CODE16.CUSTTYPE IS NULL AND
				    CODE16.CODE IS NULL AND CODE16.FCTY IS NULL AND DEFERRED_LINK = CODE16.DEFE AND ISNULL(CP01_INTERCO, 0) = CODE16.INTE AND TBL.REBATE = CODE16.REBA ";

            // Closes the derived table opened when drilldown is false; the GROUP BY also names
            // CURR and CURR_DESC, which the outer select shows under other names.
            if (!drilldown)
            {
                strQuery += @")TBL GROUP BY GL_CODE, GL_DESC, GL_INTERCO, DEFERRED, DM05_RECTYPE, RECTYPE_DESC, DM05_CODE, CODE_DESC, CM05_CYCL, CD17_DESC, CM04_BUCD, CM03_CURR, CM04_CURR, CM05_TYPE, CD01_DESC, CD05_DESC, 
				            CURR, CURR_DESC, monthval, yearval, REBATE, PETT_EDATE";
            }

            // Dropping the three temporary tables ends the batch in both modes, after the select
            // above has already produced its rows.
            strQuery += @" DROP TABLE #CD11
                DROP TABLE #CD17
                DROP TABLE #GLCODE";

            // The caller receives only the text and must run it as a single batch so that the
            // temporary tables exist for every statement that reads them.
            return strQuery;
        }
    }
}
