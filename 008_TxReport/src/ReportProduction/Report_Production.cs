/*
 * Builds the data and parameters for a landscape Crystal production report over a date range,
 * grouped by route, driver, truck or service type. The constructor only stores the chosen options.
 * CustomizeReport, an override of the base report, sets the report parameters, runs two SQL
 * batches through dbCompany and installs the combined DataSet as ReportDataSet. Both batches start
 * with the same date declarations and the #TBL code list from BuildRoutesTable, and both filter on
 * a GROUPING column chosen by _reportBy, so the main rows and the LM02 quantity rows cover the
 * same selected codes. SqlText escapes the unit strings that are spliced into that SQL.
 */
using System.Windows.Forms;
using System.Data;

using TxObjects;
using System;
using MelveZo;


using CrystalDecisions.CrystalReports.Engine;

namespace TxReport.ReportProduction
{
    /// <summary>
    /// Holds the report options between construction and CustomizeReport; every field is assigned
    /// only in the constructor.
    /// </summary>
    public class Report_Production : TxReport.ReportBase.TxReport
    {

        private DateTime _startDate;
        private DateTime _endDate;
        /// <summary>
        /// 1 groups by route, 2 by driver and 3 by truck; any other value, including 0 or a
        /// negative, falls through to service type.
        /// </summary>
        private int _reportBy;
        private bool _distanceInMiles;
        private bool _showServiceSummary;
        private bool _HideDetail;
        /// <summary>
        /// Comma-separated codes of whatever _reportBy groups on, not only routes; BuildRoutesTable
        /// splits it into #TBL. It must not be null, since BuildRoutesTable calls Replace on it.
        /// </summary>
        private string _selectedCriteria;
        /// <summary>
        /// Target unit for CM05_SIZE conversion; it goes into the SQL through SqlText and is also
        /// shown as a report parameter.
        /// </summary>
        private string _serviceUOM;
        private string _serviceUOMDesc;
        /// <summary>
        /// _wuom and _vuom are the target units in the second query for LM02 quantities whose cd04
        /// type is 1 and 2 respectively.
        /// </summary>
        private string _wuom;
        private string _vuom;




        /// <summary>
        /// Chooses the report class, the Schema12 data set, the file name and the page layout, then
        /// stores the options; no database work happens here, and selectedRoutes is kept in
        /// _selectedCriteria.
        /// </summary>
        public Report_Production(DateTime startDate, DateTime endDate, int reportBy, bool distanceInMiles, bool showServiceSummary, bool HideDetail, string selectedRoutes, string serviceUOM, string serviceUOMDesc, string wuom, string vuom)
        {
            CrystalReport = new CrystalReport_Production();
            ReportDataSet = new Schema12();
            ReportFileName = "CrystalReport_Production.rpt";
			bDefaultReport = TxReport.ReportBase.CustReport.bDefault_ReportProduction;
			TopMargin = 500;
            BottomMargin = 0;
            ReportOrientation = TxReport.ReportBase.TxReportOrientation.Landscape;
            
            _startDate = startDate;
            _endDate = endDate;
            _reportBy = reportBy;
            _distanceInMiles = distanceInMiles;
            _showServiceSummary = showServiceSummary;
            _HideDetail = HideDetail;
            _selectedCriteria = selectedRoutes;
            _serviceUOM = serviceUOM;
            _serviceUOMDesc = serviceUOMDesc;
            _wuom = wuom;
            _vuom = vuom;
        }

        /// <summary>
        /// Returns true once both queries have loaded, and a database error from either query is
        /// not caught here. The order matters: the main query creates the DataSet that the second
        /// query extends with an LM02 table, and NotAllConverted can only be set after the first
        /// result is in.
        /// </summary>
        public override bool CustomizeReport()
        {
            SetDiscreteParameterValue("Company", new TxObjects.TxCompany(true).Name.Trim());

            // Stamp printed on the report: the user id, today as MM/dd/yyyy, then the short time
            // in the current culture's format.
            string txtUser = MelveZo.User.strUserId + " " + DateTime.Today.ToString("MM/dd/yyyy") + " " + DateTime.Now.ToShortTimeString();
            
            SetDiscreteParameterValue("User", txtUser);

            string unitOfMeasureValue = "KM";

            // The same KM or MI code is the target unit for fn_ConvertUOM and for the LM06_UOM2
            // match in the main query, so the parameter and the converted odometer values agree.
            if (_distanceInMiles) { unitOfMeasureValue = "MI"; }

            SetDiscreteParameterValue("UnitOfMeasure", unitOfMeasureValue);
            // Repeated with "ReportTotals" as a third argument so that this target receives the
            // same unit.
            SetDiscreteParameterValue("UnitOfMeasure", unitOfMeasureValue, "ReportTotals");

            SetDiscreteParameterValue("StartDate", _startDate.ToString("MMMM dd, yyyy"));
            SetDiscreteParameterValue("EndDate", _endDate.ToString("MMMM dd, yyyy"));
            // ShowSummary receives the inverse of the option: choosing the service summary sends
            // false.
            SetDiscreteParameterValue("ShowSummary", !_showServiceSummary);
            SetDiscreteParameterValue("HideDetail", _HideDetail);

            string strReportBy = "";
            string selectFromSQL = "";

            // Each branch pairs a GROUPING expression for the main query with a FROM clause for
            // the LM02 query; both must produce the same kind of code, because both are filtered
            // against the one #TBL list.
            if (_reportBy == 1)
            {
                strReportBy =
                    "convert(varchar,RM05_ROUT) AS GROUPING, RM01_DESC AS GROUPINGDESC, ";
                // No DISTINCT is needed here: CODE is the primary key of #TBL, so each lm02 row
                // joins at most one code.
                selectFromSQL =
                    @"from (select *, convert(varchar(4),lm02_rout) as grouping
                            from lm02 
                            INNER JOIN #TBL ON CODE = LM02_ROUT)lm02";
                SetDiscreteParameterValue("ReportBy", "Route");

            }
            else if (_reportBy == 2)
            {
                strReportBy =
                    "convert(varchar,RM05_DRIV) AS GROUPING, RM04_FNAM + ' ' + RM04_LNAM  AS GROUPINGDESC, ";
                // An lm02 row is attached to an rm05 row of the same date and route when that rm05
                // row covers a single sequence inside the lm02 range, or when its range fully
                // contains the lm02 range. For example, lm02 sequences 3 to 7 match rm05 ranges 5
                // to 5 and 1 to 10 but not 4 to 9. DISTINCT collapses repeats when several
                // matching rm05 rows carry the same driver.
                selectFromSQL = @"  from (  select distinct lm02_rdate, lm02_rout,lm02_duom,lm02_cust,lm02_seq1,lm02_seq2, convert(varchar(20), rm05_driv) as grouping, lm02_dqty
                                                from lm02
								                inner join rm05 on rm05_date=LM02_RDATE and RM05_ROUT=lm02_rout AND
                                                ((RM05_SEQ1 = RM05_SEQ2 AND RM05_SEQ1 BETWEEN LM02_SEQ1 AND LM02_SEQ2) OR
                                                 (RM05_SEQ1 <> RM05_SEQ2 AND LM02_SEQ1 BETWEEN RM05_SEQ1 AND RM05_SEQ2 AND LM02_SEQ2 BETWEEN RM05_SEQ1 AND RM05_SEQ2))
                                                INNER JOIN #TBL ON rm05_driv = CODE)lm02";
                SetDiscreteParameterValue("ReportBy", "Driver");

            }
            else if (_reportBy == 3)
            {
                strReportBy =
                    "convert(varchar,RM05_TRUK) AS GROUPING, TR01_DESC AS GROUPINGDESC, ";
                // Uses the same sequence matching as the driver branch, keyed on the truck
                // instead.
                selectFromSQL = @"from (    select distinct lm02_rdate, lm02_rout,lm02_duom,lm02_cust,lm02_seq1,lm02_seq2, convert(varchar(20), rm05_truk) as grouping, lm02_dqty
                                                from lm02
								                inner join rm05 on rm05_date=LM02_RDATE and RM05_ROUT=lm02_rout AND
                                                ((RM05_SEQ1 = RM05_SEQ2 AND RM05_SEQ1 BETWEEN LM02_SEQ1 AND LM02_SEQ2) OR
                                                 (RM05_SEQ1 <> RM05_SEQ2 AND LM02_SEQ1 BETWEEN RM05_SEQ1 AND RM05_SEQ2 AND LM02_SEQ2 BETWEEN RM05_SEQ1 AND RM05_SEQ2))
                                                INNER JOIN #TBL ON rm05_truk = CODE)lm02";
                SetDiscreteParameterValue("ReportBy", "Truck");
            }
            else
            {
                strReportBy =
                    "CM05_TYPE AS GROUPING, CD05_DESC AS GROUPINGDESC, ";
                // Each lm02 row is spread over the sm01 rows in its sequence range and grouped by
                // their cm05 type. Where lm02_cust is null, the quantity is divided by the count
                // of sm01 rows inside the matched rm05 range, so 12 over 4 stops gives 3 per row.
                // A count of 0, which happens when no rm05 row matches, divides by 1 instead.
                selectFromSQL = @"from (	select distinct lm02_rdate, lm02_rout,lm02_duom,lm02_cust,lm02_seq1,lm02_seq2, cm05_type as grouping ,
					                                case when lm02_cust is null then lm02_dqty / CASE WHEN cast((select count(*) from sm01 where sm01_date=lm02_rdate and sm01_rout=lm02_rout and sm01_sequ >= rm05_seq1 and sm01_sequ <= rm05_seq2) as decimal(18,6)) <= 0 then 1 else cast((select count(*) from sm01 where sm01_date=lm02_rdate and sm01_rout=lm02_rout and sm01_sequ >= rm05_seq1 and sm01_sequ <= rm05_seq2) as decimal(18,6)) end else lm02_dqty end as lm02_dqty
					                                from lm02
					                                inner join sm01 on sm01_date=lm02_rdate and sm01_rout=lm02_rout and sm01_sequ >= lm02_seq1 and sm01_sequ <= LM02_SEQ2
					                                left outer join CM05 ON SM01_CUST = CM05_CUST AND SM01_SITE = CM05_SITE AND SM01_SERV = CM05_SERV
									                INNER JOIN #TBL ON CM05_TYPE = CODE
					                                left outer join rm05 on rm05_date=sm01_date and rm05_rout=sm01_rout and sm01_sequ >= rm05_seq1 and sm01_sequ <= rm05_seq2 
				                               )lm02 ";

                SetDiscreteParameterValue("ReportBy", "Service Type");
            }


           

            // Both dates are written as yyyyMMdd, which SQL Server reads the same way under any
            // client culture or server date format.
            // Each batch builds its own #TBL and drops it at the end, which is why
            // BuildRoutesTable runs again for the second query.
            string strSql = @"declare @startdate smalldatetime,  @enddate smalldatetime
                set @startdate = '" + _startDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture)
                    + "' set @endDate = '" + _endDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "'  " + BuildRoutesTable()
                + "  SELECT * FROM( SELECT ";
            // GROUPING and GROUPINGDESC come first in the select list, and the outer INNER JOIN on
            // GROUPING = CODE keeps only the selected codes.
            strSql += strReportBy;
            // ProductiveMinutes is the rm05 time span minus the summed rm07 time that cd22 flags
            // as non-productive and that lies wholly inside that span: 8:00 to 16:00 is 480
            // minutes, and 45 non-productive minutes leave 435. Odometer and size values are
            // converted only when fn_HasConversionFactor finds a factor; otherwise they keep their
            // own unit and OUOM or UOM is '*'. The sm01 subquery sums quantities per rm05 segment
            // and activity, and its date filter is what limits rm05 rows to the range.
            // ClockedMinutes is 0 when no rm17 row encloses both rm05 times.
            strSql +=
                 @"RM05_ROUT, RM05_DATE,RM05_TRUK, RM05_DRIV, RM05_HELP, ISNULL(RM05_FUEL,0) AS RM05_FUEL, 
						ISNULL(RM05_FUOM,'') AS RM05_FUOM,
                        isnull(datediff(n, RM05_TIM1, RM05_TIM2),0) - isnull(nonprod,0) as ProductiveMinutes, 
                        isnull(datediff(n, rm17_clockin, rm17_clockout),0) as ClockedMinutes,  
                        rm17_clockin as [in], rm17_clockout as [out],
                        case when rm05.OUOMHasConv = 0 then '*' else '' end as OUOM,                                
                        case when rm05.OUOMHasConv = 1 then dbo.fn_ConvertUOM(RM05_ODM1, rm05.rm05_ouom, '" + unitOfMeasureValue + @"') else RM05_ODM1 end as RM05_ODM1,
                        case when rm05.OUOMHasConv = 1 then dbo.fn_ConvertUOM(RM05_ODM2, rm05.rm05_ouom, '" + unitOfMeasureValue + @"') else RM05_ODM2 end as RM05_ODM2,
                        case when rm05.OUOMHasConv = 1 then '" + unitOfMeasureValue + @"' else RM05_OUOM end as RM05_OUOM,
						RM05_NOTE, SM01_ACTV, SM01_QTY * CM12_FACT AS FactQTY, RM01_DESC, TR01_DESC, RM01_TYPE, CD05_DESC, LM06_FACT, SM01_QTY,
						CM05_TYPE, CM05_COMP, 
                        case when CM05_SIZEHasConv = 1 then dbo.fn_ConvertUOM(CM05_SIZE, CM05_UOM, '" + SqlText(_serviceUOM) + @"') else CM05_SIZE end as CM05_SIZE,
                        case when CM05_SIZEHasConv = 0 then '*' else '' end as UOM,
                        RM05.RM05_SEQ1, RM05_SEQ2, CM05_UOM, case when isnull(cm05_comp, 0) = 1 then cd05_cpctratio else 1 end as compactRatio
						FROM (
                            select *, dbo.fn_HasConversionFactor(rm05.rm05_ouom, '" + unitOfMeasureValue + @"') as OUOMHasConv from rm05)  rm05 
						    INNER JOIN (select sm01_date, sm01_rout, rm05_seq1, sm01_actv, cm05_type, sum(sm01_qty) as sm01_qty, 
							                cm05_comp, cm05_size, cm05_uom, dbo.fn_HasConversionFactor(cm05_uom, '" + SqlText(_serviceUOM) + @"') as CM05_SIZEHasConv 
                                        from (SELECT * FROM SM01 WHERE sm01_date >= @startdate AND sm01_date <= @endDate)SM01 
                                        left outer JOIN cm05 ON SM01_CUST = CM05_CUST AND SM01_SITE = CM05_SITE AND SM01_SERV = CM05_SERV 
                                        inner join rm05 on rm05_rout=sm01_rout and rm05_date=sm01_date and sm01_sequ >= rm05_seq1 and sm01_sequ <= rm05_seq2 
							                group by sm01_date, sm01_rout, rm05_seq1, sm01_actv, cm05_type, cm05_comp, cm05_size, cm05_uom) sm01 
                                            ON RM05_DATE = SM01_DATE AND RM05_ROUT = SM01_ROUT AND RM05.RM05_SEQ1=SM01.RM05_SEQ1 
						    LEFT OUTER JOIN cd04 ON RM05_OUOM = cd04.CD04_CODE
						    LEFT OUTER JOIN lm06 ON cd04.CD04_CODE = LM06_UOM1 AND LM06_UOM2 = '" + unitOfMeasureValue + @"' 
                            LEFT OUTER JOIN rm01 ON SM01_ROUT = RM01_NUMB 
						    LEFT OUTER JOIN rm04 ON RM05_DRIV = rm04.RM04_NUMB
						    LEFT OUTER JOIN tr01 ON RM05_TRUK = TR01_NUMB
						    LEFT OUTER JOIN cm12 ON SM01_ACTV = CM12_CODE 
						    LEFT OUTER JOIN	cd05 ON CM05_TYPE = CD05_CODE
			                left outer join (SELECT rm05_date as rdte, rm05_rout as route, rm05_seq1 as seq1, rm05_seq2 as seq2, Sum(isnull(rm07_prodTime2, 0)) as nonprod 
                                from (SELECT * FROM RM05 WHERE rm05_date between @startdate and @enddate)rm05 
									left outer join (select *, case when cd22.cd22_nonprod=1 then rm07_time else 0 end as rm07_prodtime2
					                from RM07
					                LEFT OUTER join cd22 on cd22_code = RM07_REASON)rm7 on RM05_DATE = RM07_RDTE and RM05_ROUT = RM07_ROUT and rm05_tim1 < = rm07_stime and rm05_tim2 >= RM07_ETIME
									group by rm05_date, rm05_rout, rm05_seq1, rm05_seq2)rm07 on RM05_DATE = RDTE and RM05_ROUT = ROUTE and RM05.RM05_SEQ1 = SEQ1 and RM05.RM05_SEQ2 = SEQ2
                            LEFT OUTER JOIN rm17 on rm05_rout = rm17_rout and rm05_date = rm17_date and rm05_driv=rm17_driver and (rm05_tim1 between rm17_clockin and rm17_clockout) and (rm05_tim2 between rm17_clockin and rm17_clockout)
                            
					    ) RM05 
                        INNER JOIN #TBL ON GROUPING = CODE DROP TABLE #TBL";

            // Loads the main rows; the DataView's table becomes the first table of the DataSet
            // handed to the report.
            DataView transactions = dbCompany.GetDataView(strSql, "row");

            bool NotAllConverted = false;
            

            // Any unconverted size or odometer value sets the flag, and an empty result leaves it
            // false.
            if (transactions.Table.Select("UOM='*' OR OUOM='*'").Length > 0 )
            {
                NotAllConverted = true;
            }


            SetDiscreteParameterValue("NotAllConverted", NotAllConverted);
            SetDiscreteParameterValue("ServiceUOM", _serviceUOM);
            SetDiscreteParameterValue("ServiceUOMDesc", _serviceUOMDesc);


            // Constraints are turned off so that loading the LM02 table into the same DataSet
            // cannot throw over rows that break them.
            transactions.DataViewManager.DataSet.EnforceConstraints = false;
            DataSet transactionDataset = transactions.DataViewManager.DataSet;

            // LM02 quantities are converted by cd04 type: type 1 uses the LM06 factor to _wuom,
            // type 2 the factor to _vuom, and any other type stays as is. When no factor row
            // exists, the quantity keeps factor 1 and its own unit; for example, type 1 with 500
            // and factor 0.001 gives 0.5. A null lm02_cust becomes 0 and any other value 1, and
            // the two SUMs split on that flag. Because LM02_CUST is in the GROUP BY, each result
            // row has one of the two sums at zero.
            strSql = @"   declare @startdate smalldatetime,  @enddate smalldatetime 
                            set @startdate = '" + _startDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture)
                           + "' set @endDate = '" + _endDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "'  " + BuildRoutesTable() +
                           @"
                           SELECT lm02.LM02_RDATE, lm02.LM02_ROUT, SUM(case when lm02_cust = 0 then lm02.LM02_DQTY else 0 end) AS LM02_ACTUAL_DQTY,
                                SUM(case when lm02_cust = 1 then lm02.LM02_DQTY else 0 end) AS LM02_DQTY, 
                                lm02.LM02_DUOM, lm02.LM02_CUST, LM02_SEQ1, LM02_SEQ2, [GROUPING]
                                 FROM ( SELECT LM02_RDATE, LM02_ROUT, 		
		                                    CASE WHEN CD04_TYPE = 1 THEN
			                                    LM02_DQTY * ISNULL(LM06W.LM06_FACT, 1.00)
		                                    ELSE CASE WHEN CD04_TYPE = 2 THEN 
			                                        LM02_DQTY * ISNULL(LM06V.LM06_FACT, 1.00)
		                                         ELSE
                                                    LM02_DQTY
		                                         END
		                                    END
		                                    AS LM02_DQTY, 
    		
		                                    CASE WHEN CD04_TYPE = 1 THEN
			                                    ISNULL(LM06W.LM06_UOM2, LM02_DUOM)
		                                    ELSE CASE WHEN CD04_TYPE = 2 THEN 
			                                        ISNULL(LM06V.LM06_UOM2, LM02_DUOM)
		                                         ELSE	
			                                        LM02_DUOM
		                                         END
		                                    END		
		                                    AS LM02_DUOM, CASE when lm02_cust is null then 0 else 1 end as lm02_cust,
                                            lm02_seq1, lm02_seq2, [GROUPING] " + selectFromSQL
                            + @" 
            
                                LEFT OUTER JOIN cd04 ON CD04_CODE = LM02_DUOM
                                LEFT OUTER JOIN lm06 LM06W on LM06W.LM06_UOM1 = LM02_DUOM and LM06W.LM06_UOM2 = '" + SqlText(_wuom) + @"'
                                LEFT OUTER JOIN lm06 LM06V on LM06V.LM06_UOM1 = LM02_DUOM and LM06V.LM06_UOM2 = '" + SqlText(_vuom) + @"'        
                            ) lm02 
                            WHERE LM02_RDATE >= @startdate AND LM02_RDATE <= @enddate 
                            GROUP BY lm02.LM02_RDATE, lm02.LM02_ROUT, lm02.LM02_DUOM, lm02.LM02_CUST, lm02_seq1, lm02_seq2, [GROUPING] DROP TABLE #TBL";

            // Adds the rows as table "LM02" of the same DataSet.
            dbCompany.GetTableIntoDataSet(ref transactionDataset, "LM02", strSql);

            // Replaces the Schema12 instance that the constructor assigned.
            this.ReportDataSet = transactionDataset;

            return true;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a SQL string literal, so a'b becomes
        /// a''b; null gives an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

		/// <summary>
		/// Returns T-SQL that creates #TBL and fills it with the codes from _selectedCriteria. The
		/// caller must place this before any use of #TBL and drop the table in the same batch.
		/// Quotes are removed from the list rather than doubled.
		/// </summary>
		private string BuildRoutesTable()
		{
			string txtSql = "";

			// An 8000-row number table drives the split: the list is wrapped in commas, and every
			// position right after a comma starts a code that runs to the next comma. For example,
			// "A,BC" becomes ",A,BC,", giving A at position 2 and BC at position 4. Empty entries
			// such as the one in "A,,B" are skipped by the length > 0 test. Spaces are kept, so
			// "A, B" yields " B", and a code listed twice breaks the primary key on #TBL and makes
			// the insert fail.
			txtSql =
            "DECLARE @routes varchar(8000) " +
                @"
                DECLARE @TEST AS TABLE([VALUE] varchar(8000))
                DECLARE @Table TABLE(ID int)
                DECLARE @counter int

                SET @routes = '" + _selectedCriteria.Replace("'", "") + "' " +
                "CREATE TABLE #TBL(CODE varchar(20) PRIMARY KEY (CODE))" +
                @"INSERT INTO @TEST([VALUE])
                SELECT @routes 

                set @counter = 0
                while @counter < 8000
	                begin
	                    set @counter = @counter + 1
	                    INSERT INTO @Table (ID)
	                    VALUES(@counter)
                end

                INSERT INTO #TBL(CODE) 
                SELECT NullIf(SubString(',' + [VALUE] + ',' , ID , CharIndex(',' , ',' + [VALUE] + ',' , ID) - ID) , '') AS WW 
                FROM @Table, @TEST 
                WHERE ID <= Len(',' + [VALUE] + ',') AND SubString(',' + [VALUE] + ',' , ID - 1, 1) = ',' AND CharIndex(',' , ',' + [VALUE] + ',' , ID) - ID > 0 ";

			// The number table is refilled row by row on each call, and CustomizeReport calls this
			// twice.
			return txtSql;
		}


    }
}
