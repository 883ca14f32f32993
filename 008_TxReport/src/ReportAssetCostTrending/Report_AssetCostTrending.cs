/*
 * Builds and runs a SQL Server query that totals repair-order cost into twelve period columns,
 * grouped by asset, asset type or repair subsystem, for trucks or for containers. It then hands
 * the resulting table and header parameters to the report. The constructor only stores the
 * options. CustomizeReport, which overrides the base report, sets the parameters and builds one
 * inner query per selected company through the _build helpers. It joins those queries with union
 * all and wraps the union in two aggregation layers. The inner layer puts each row's cost into the
 * column for its month or year offset, and the outer layer sums those columns per detail value.
 */
using System;
using System.Data;

namespace TxReport.ReportAssetCostTrending
{
	/// <summary>
	/// Each instance holds one set of report options. All query text is rebuilt from these fields
	/// whenever CustomizeReport runs, so changing a field before that call changes the query.
	/// </summary>
	public class Report_AssetCostTrending : ReportBase.TxReport
	{
        /// <summary>
        /// Company codes to query. Each nonempty code makes the builders read from a per-company
        /// database named from that code. An empty array makes the query run once against dbo in
        /// the connection's current database.
        /// </summary>
        string[] companies;
        DateTime start;
        DateTime end;
        GroupBy group;
        /// <summary>
        /// Pasted verbatim between the parentheses of an SQL in list on the detail column. It must
        /// therefore already be a comma-separated list of literals of that column's type.
        /// </summary>
        string filter = "";
        /// <summary>
        /// In the select lists this only has an effect with GroupBy.Asset, where it adds the asset
        /// type code and its description as the GRP and grpdesc columns.
        /// </summary>
        bool groupByType;
        /// <summary>
        /// True selects the truck columns and tables (ro01_truk, tr01, cd13). False selects the
        /// container ones (ro01_cont, ci01, cd16).
        /// </summary>
        bool isVehicle;
        /// <summary>
        /// Base year for yearly mode. The SQL subtracts it from each order's year, so the start
        /// year maps to period 1 (the jan column), the next year to period 2, and so on up to the
        /// twelfth column.
        /// </summary>
        int year_start;
        /// <summary>
        /// The initializer is always overwritten by the constructor argument.
        /// </summary>
        bool byMonth = true;

		/// <summary>
		/// Picks the detail key of each report row: the asset number, the asset type code, or the
		/// repair line code ro02_code.
		/// </summary>
		public enum GroupBy { Asset, AssetType, Subsystem };

		public Report_AssetCostTrending(string[] selectedCompanies, DateTime start, DateTime end, GroupBy group, string filter, bool groupByType, bool isVehicle, bool byMonth)
		{
			// The typed dataset set here is later replaced by an untyped DataSet that holds the
			// query result.
			CrystalReport = new CrystalReport_AssetCostTrending();
			ReportDataSet = new DataSet_AssetCostTrending1();
			ReportFileName = "CrystalReport_AssetCostTrending.rpt";
			bDefaultReport = ReportBase.CustReport.bDefault_ReportAssetCostTrending;
			TopMargin = 500;

            this.companies = selectedCompanies;
            this.start = start;
            this.end = end;
            this.group = group;
            this.filter = filter;
            this.groupByType = groupByType;
            this.isVehicle = isVehicle;
            this.byMonth = byMonth;
            // Derived once from start. An end year more than eleven years after the start year
            // gives period numbers above 12, which match no column, so those costs add 0.00
            // everywhere.
            year_start = start.Year - 1;
		}

        /// <summary>
        /// Sets the report parameters and builds the whole query for the chosen grouping and asset
        /// kind. It then runs the query through dbCompany into a table named ASSETCOST and installs
        /// that DataSet as the report data. It returns true whatever rows come back.
        /// </summary>
        public override bool CustomizeReport()
        {
            string strGroup = "";

            // strGroup is used only as the detailTitle parameter value.
            if (this.group == GroupBy.Asset)
            {
                strGroup = "Asset";
            }
            else if (this.group == GroupBy.AssetType)
            {
                strGroup = "Asset Type";
            }
            else
            {
                strGroup = "Subsystem";
            }

            // Month mode prints month and year for both ends of the range, and year mode prints
            // only the years. In month mode a range spanning several years folds the same calendar
            // month of different years into one column.
            if (this.byMonth == true)
            {
                SetDiscreteParameterValue("DateRange", "Date Range: " + this.start.ToString("MMM yyyy") + " to " + this.end.ToString("MMM yyyy"));
            }
            else
            {
                SetDiscreteParameterValue("DateRange", "Date Range: " + this.start.ToString("yyyy") + " to " + this.end.ToString("yyyy"));
            }

            // Header values are the logged-in user's id and company name.
            SetDiscreteParameterValue("User", MelveZo.User.strUserId);
            SetDiscreteParameterValue("Company", MelveZo.User.strLoggedInCompanyName);
            SetDiscreteParameterValue("IsVehicle", this.isVehicle);

            // The raw dates, the type-grouping flag, the title and the mode are passed to the
            // report unchanged.
            SetDiscreteParameterValue("startDate", this.start);
            SetDiscreteParameterValue("endDate", this.end);
            SetDiscreteParameterValue("useGroup", this.groupByType);
            SetDiscreteParameterValue("detailTitle", strGroup);
            SetDiscreteParameterValue("byMonth", this.byMonth);

            // Widens the range to whole months. Start becomes day 01 of its month, and end becomes
            // the last day of its month; an end in February of a leap year gets day 29. Both are
            // month/day/year text quoted into the SQL, so the server reads them under its own date
            // format setting.
            string strStartDate = this.start.Month.ToString() + "/01/" + this.start.Year.ToString();
            string strEndDate = this.end.Month.ToString() + "/" + DateTime.DaysInMonth(this.end.Year, this.end.Month).ToString()+"/"+this.end.Year.ToString();
            
            // These column expressions are spliced into several SQL layers. Each is padded with
            // spaces so concatenation never fuses it with a neighbouring word.
            string detailField = "";
            string detailDescField = "";
            string group = "";
            string groupDesc = "";
            
			string joins = "";
            string sql = "";
			// Extra join clause on ro02 for the builders. It stays empty unless a subsystem branch
			// below sets it.
			string ro02="";
			
			// Subsystem grouping skips the detail and join setup and takes its complete query from
			// GetSQLForSubsystem.
			if (this.group == GroupBy.Subsystem) {
				sql = GetSQLForSubsystem(strStartDate, strEndDate, this.filter);
			}else if (isVehicle) {
                // For Asset the key is the truck number and its label is the number, ' - ' and
                // tr01_desc. For AssetType the key is tr01_type, labelled by cd13_desc.
                detailField = " " + (this.group == GroupBy.Asset ? "ro01_truk" : (this.group == GroupBy.AssetType ? "tr01_type" : "ro02_code")) + " ";
                detailDescField = " " + (this.group == GroupBy.Asset ? "cast(ro01_truk as varchar(20)) + ' - ' + tr01_desc" : ((this.group == GroupBy.AssetType) ? "cd13_desc" : "cd44_desc")) + " ";
                // Outside Asset-with-type mode both group expressions are the literal null, so GRP
                // and grpdesc come back null.
                group = " " + (this.group == GroupBy.Asset && this.groupByType ? "tr01_type" : "null") + " ";
                groupDesc = " " + (this.group == GroupBy.Asset && this.groupByType ? "cd13_desc" : "null") + " ";

                // Asset and AssetType both need tr01 for the description and type code, and cd13
                // for the type description.
                if (this.group == GroupBy.Asset)
                {
                    joins = @"  inner join tr01 on tr01_numb=RO01_TRUK
                                inner join cd13 on CD13_CODE=TR01_TYPE ";
                }
                else if (this.group == GroupBy.AssetType)
                {
                    joins = @"  inner join tr01 on tr01_numb=RO01_TRUK
                                inner join cd13 on CD13_CODE=TR01_TYPE ";
                }
                else if (this.group == GroupBy.Subsystem)
                {
                    joins = "  left outer join CD44 on CD44_CODE=RO02_CODE ";
                    ro02 = " left outer join ro02 on ro02.ro02_roid=ro01_id and ro03_repid=ro02_code ";
                } 

                // One inner query per company, separated by union all, pools rows from every
                // company database before any aggregation. Union all keeps identical rows rather
                // than merging them.
                if (companies.Length > 0)
                {
                    foreach (string s in companies)
                    {
                        if (sql.Length > 0)
                        {
                            sql += @"
								  union all
									";
                        }

                        sql += _buildSqlVehicle(s, strStartDate, strEndDate, detailField, detailDescField, group, groupDesc, ro02, joins);
                    }
                }
                else
                {
                    // With no companies selected, a single query runs with the dbo prefix.
                    sql += _buildSqlVehicle("", strStartDate, strEndDate, detailField, detailDescField, group, groupDesc, ro02, joins);
                }

                // Wraps the union (layer x) in two layers. Layer y groups by the detail columns,
                // truck and period, and puts SUM(cost) in the one column whose number equals
                // [month], with 0.00 in the others. For example, two rows for one truck with
                // period 3 and costs 40 and 60 give mar = 100. Rows without a truck are dropped.
                // The outer select sums each column per detail value, keeping only values listed
                // in filter.
                sql = @"select " + detailField + @" as detail, " +
                         detailDescField + @" as detailDesc, " +
                         group + @" AS GRP, " +
                        groupDesc + @" as grpdesc,
	                        SUM(jan) as jan, SUM(feb) as feb, SUM(mar) as mar, SUM(apr) as apr, sum(may) as may,
	                        sum(jun) as jun, sum(jul) as jul, sum(aug) as aug, sum(sept) as sept, sum(oct) as oct, sum(nov) as nov, sum([dec]) as [dec]
                        from (
	                        " +
                        @"
		                        select " + detailField + ((this.group == GroupBy.Asset) ? ",TR01_DESC" : ("," + detailDescField)) +
                                ((this.group == GroupBy.Asset && this.groupByType)? ("," + group + "," + groupDesc + ","):",") +
                            @"
			                        case when x.[month] = 1 then SUM(cost) else 0.00 end as [jan],
			                        case when x.[month] = 2 then SUM(cost) else 0.00 end as [feb],
			                        case when x.[month] = 3 then SUM(cost) else 0.00 end as [mar],
			                        case when x.[month] = 4 then SUM(cost) else 0.00 end as [apr],
			                        case when x.[month] = 5 then SUM(cost) else 0.00 end as [may],
			                        case when x.[month] = 6 then SUM(cost) else 0.00 end as [jun],
			                        case when x.[month] = 7 then SUM(cost) else 0.00 end as [jul],
			                        case when x.[month] = 8 then SUM(cost) else 0.00 end as [aug],
			                        case when x.[month] = 9 then SUM(cost) else 0.00 end as [sept],
			                        case when x.[month] = 10 then SUM(cost) else 0.00 end as [oct],
			                        case when x.[month] = 11 then SUM(cost) else 0.00 end as [nov],
			                        case when x.[month] = 12 then SUM(cost) else 0.00 end as [dec]
		                        from
		                        (
								" +
                            sql +

                       @"						" + @"
		                        )x
		                        where ro01_truk is not null
		                        group by " + (this.group == GroupBy.Asset ? "tr01_DESC," : detailField + "," + detailDescField + ",") +
                                ((this.group == GroupBy.Asset && this.groupByType) ? group + "," + groupDesc + "," : "") + @" x.ro01_truk, [month]
	                        )y
	                        " + (this.group == GroupBy.Subsystem ? " WHERE ISNULL(ro02_code,'') <> '' and " + detailField + " in (" + filter + ") " : "WHERE " + detailField + " in (" + filter + ") ") + @"
	                        group by " + detailField + "," + detailDescField +
                        (this.groupByType ? "," + group + "," + groupDesc + ""  : "");
			} else {
				// Container variant. For Asset the key is the unit ro01_cont, labelled with unit,
				// size, unit of measure and cd16_desc. For AssetType the key is CD16_CODE,
				// labelled by cd16_desc.
				detailField = " "+(this.group == GroupBy.Asset ? "ro01_cont" : (this.group == GroupBy.AssetType ? "CD16_CODE" : "ro02_code"))+" ";
                detailDescField = " " + (this.group == GroupBy.Asset ? " ro01_cont + ' - ' + cast(ci01_size as varchar(10)) + ' ' + ci01_uom + ' - ' + cd16_desc " : ((this.group == GroupBy.AssetType) ? "cd16_desc" : "cd44_desc")) + " ";
                // Type grouping again applies only to Asset, here using ci01_type and cd16_desc.
                group = " " + (this.group == GroupBy.Asset && this.groupByType ? "ci01_type" : "null") + " ";
                groupDesc = " " + (this.group == GroupBy.Asset && this.groupByType ? "cd16_desc" : "null") + " ";

                // Both Asset and AssetType reach the container's type through ci01 and its
                // description through cd16.
                if (this.group == GroupBy.Asset)
                {
                    joins = @"  inner join ci01 on RO01_CONT=CI01_UNIT
                                inner join cd16 on CD16_CODE=ci01_TYPE ";
                }
                else if (this.group == GroupBy.AssetType)
                {
                    joins = @"  inner join ci01 on RO01_CONT=CI01_UNIT
                                inner join cd16 on CD16_CODE=ci01_TYPE ";
                }
                else if (this.group == GroupBy.Subsystem)
                {
                    joins = "  left outer join CD44 on CD44_CODE=RO02_CODE ";
                    ro02 = " left outer join ro02 on ro02.ro02_roid=ro01_id and ro03_repid=ro02.ro02_code ";

                } 

				// Same per-company union all as the vehicle branch; an empty company list falls
				// back to dbo.
				if(companies.Length>0){
					foreach(string s in companies){
						if(sql.Length>0){
							sql += @"
								  union all
									";
						}
						
						sql += _buildSqlContainer(s, strStartDate, strEndDate, detailField, detailDescField, group, groupDesc, ro02, joins);
					}
				}else{
					sql += _buildSqlContainer("", strStartDate, strEndDate, detailField, detailDescField, group, groupDesc, ro02, joins);
				}
				
				// Same two-layer pivot as the vehicle branch. For Asset, layer y carries
				// ci01_size, ci01_uom and cd16_desc so the outer layer can build the composite
				// label. It groups by those columns plus the container unit and period, and drops
				// rows without a container.
				sql =  @"select "+detailField+@" as detail, "+
					detailDescField+@" as detailDesc, "+
					group+@" AS GRP, "+
					groupDesc+@" as grpdesc,
	                        SUM(jan) as jan, SUM(feb) as feb, SUM(mar) as mar, SUM(apr) as apr, sum(may) as may,
	                        sum(jun) as jun, sum(jul) as jul, sum(aug) as aug, sum(sept) as sept, sum(oct) as oct, sum(nov) as nov, sum([dec]) as [dec]
                        from (
	                        "+
                       @"
		                       select "+ detailField + ((this.group == GroupBy.Asset) ? ",ci01_size,ci01_uom,cd16_desc" : ("," + detailDescField)) +
                                ((this.group == GroupBy.Asset && this.groupByType)? ("," + group + "," ):",") +
                            @"
			                        case when x.[month] = 1 then SUM(cost) else 0.00 end as [jan],
			                        case when x.[month] = 2 then SUM(cost) else 0.00 end as [feb],
			                        case when x.[month] = 3 then SUM(cost) else 0.00 end as [mar],
			                        case when x.[month] = 4 then SUM(cost) else 0.00 end as [apr],
			                        case when x.[month] = 5 then SUM(cost) else 0.00 end as [may],
			                        case when x.[month] = 6 then SUM(cost) else 0.00 end as [jun],
			                        case when x.[month] = 7 then SUM(cost) else 0.00 end as [jul],
			                        case when x.[month] = 8 then SUM(cost) else 0.00 end as [aug],
			                        case when x.[month] = 9 then SUM(cost) else 0.00 end as [sept],
			                        case when x.[month] = 10 then SUM(cost) else 0.00 end as [oct],
			                        case when x.[month] = 11 then SUM(cost) else 0.00 end as [nov],
			                        case when x.[month] = 12 then SUM(cost) else 0.00 end as [dec]
		                        from
		                        (
				                       "+sql+@"
			                        )x
			                        where ro01_cont is not null
			                        group by " + (this.group == GroupBy.Asset ? " CI01_SIZE, CI01_UOM, CD16_DESC, " : detailField + "," + detailDescField + ",") +
                                ((this.group == GroupBy.Asset && this.groupByType) ? group + "," + groupDesc + "," : "") + @" x.ro01_cont, [month]
                        )y
                       " + (this.group == GroupBy.Subsystem ? " WHERE ISNULL(ro02_code,'') <> '' and " + detailField + " in (" + filter + ") " : "WHERE " + detailField + " in (" + filter + ") ") + @"
                        group by " + detailField + "," + detailDescField +
                        (this.groupByType ? "," + group + "," + groupDesc + "" : "");			
			}

            // The result lands in a fresh DataSet as a table named ASSETCOST, and that DataSet
            // replaces the typed dataset set in the constructor.
            DataSet dsDetail = new DataSet();
            dbCompany.GetTableIntoDataSet(dsDetail, "ASSETCOST", sql);

            this.ReportDataSet = dsDetail;
            
            return true;
        }

        /// <summary>
        /// Builds the complete subsystem query from a per-company union of the subsystem builders
        /// and the same two-layer pivot. Here ro02_code is the key, cd44_desc the label, and both
        /// group columns are null. start and end are the widened date strings from CustomizeReport,
        /// and filter is pasted into the in list on ro02_code.
        /// </summary>
        private string GetSQLForSubsystem(string start, string end, string filter){
        
        	string sql = "";
        	
        	// The vehicle and container halves differ only in the builder called and in using
        	// ro01_truk or ro01_cont as the asset key of layer y.
        	if(isVehicle){
		
        		if (companies.Length > 0)
                {
                    foreach (string s in companies)
                    {
                        if (sql.Length > 0)
                        {
                            sql += @"
							  union all
								";
                        }

                        sql += _buildSQLSubsystemVehicle(s, start, end);
                    }
                }
                else
                {
                    sql += _buildSQLSubsystemVehicle("", start, end);
                }

                // Layer y keeps the truck in its grouping, so each code's cost is first totalled
                // per truck and period, and the outer select then sums across trucks. Rows whose
                // code is null or blank are removed by the ISNULL(ro02_code,'') <> '' test before
                // the filter list applies.
                sql = @"
                select " + " ro02_code" + @" as detail, " +
                         " cd44_desc" + @" as detailDesc, " +
                         " null" + @" AS GRP, " +
                        " null" + @" as grpdesc,
                    SUM(jan) as jan, SUM(feb) as feb, SUM(mar) as mar, SUM(apr) as apr, sum(may) as may,
                    sum(jun) as jun, sum(jul) as jul, sum(aug) as aug, sum(sept) as sept, sum(oct) as oct, sum(nov) as nov, sum([dec]) as [dec]
                from (
                        select " + " ro02_code" + @" , cd44_desc" + @",
                            case when x.[month] = 1 then SUM(cost) else 0.00 end as [jan],
                            case when x.[month] = 2 then SUM(cost) else 0.00 end as [feb],
                            case when x.[month] = 3 then SUM(cost) else 0.00 end as [mar],
                            case when x.[month] = 4 then SUM(cost) else 0.00 end as [apr],
                            case when x.[month] = 5 then SUM(cost) else 0.00 end as [may],
                            case when x.[month] = 6 then SUM(cost) else 0.00 end as [jun],
                            case when x.[month] = 7 then SUM(cost) else 0.00 end as [jul],
                            case when x.[month] = 8 then SUM(cost) else 0.00 end as [aug],
                            case when x.[month] = 9 then SUM(cost) else 0.00 end as [sept],
                            case when x.[month] = 10 then SUM(cost) else 0.00 end as [oct],
                            case when x.[month] = 11 then SUM(cost) else 0.00 end as [nov],
                            case when x.[month] = 12 then SUM(cost) else 0.00 end as [dec]
                        from
                            (
                                " +
                           sql +

                              @"
                            )x
                            where ro01_truk is not null
                            group by " + " ro02_code" + @" , cd44_desc" +

                        @", x.ro01_truk, [month]
                )y
                WHERE ISNULL(ro02_code,'') <> '' and " + " ro02_code" + " in (" + filter + ") " + @"
                group by " + " ro02_code" + @" , cd44_desc";
		
		
        	}else{
        	    // Container half: same union per company, or one dbo query when the list is empty.
        	    if (companies.Length > 0)
                {
                    foreach (string s in companies)
                    {
                        if (sql.Length > 0)
                        {
                            sql += @"
							  union all
								";
                        }

                        sql += _buildSQLSubsystemContainer(s, start, end);
                    }
                }
                else
                {
                    sql += _buildSQLSubsystemContainer("", start, end);
                }

                // Same pivot keyed on ro01_cont in layer y; rows without a container are dropped
                // before grouping.
                sql = @"
                select " + " ro02_code" + @" as detail, " +
                         " cd44_desc" + @" as detailDesc, " +
                         " null" + @" AS GRP, " +
                        " null" + @" as grpdesc,
                    SUM(jan) as jan, SUM(feb) as feb, SUM(mar) as mar, SUM(apr) as apr, sum(may) as may,
                    sum(jun) as jun, sum(jul) as jul, sum(aug) as aug, sum(sept) as sept, sum(oct) as oct, sum(nov) as nov, sum([dec]) as [dec]
                from (
                        select " + " ro02_code" + @" , cd44_desc" + @",
                            case when x.[month] = 1 then SUM(cost) else 0.00 end as [jan],
                            case when x.[month] = 2 then SUM(cost) else 0.00 end as [feb],
                            case when x.[month] = 3 then SUM(cost) else 0.00 end as [mar],
                            case when x.[month] = 4 then SUM(cost) else 0.00 end as [apr],
                            case when x.[month] = 5 then SUM(cost) else 0.00 end as [may],
                            case when x.[month] = 6 then SUM(cost) else 0.00 end as [jun],
                            case when x.[month] = 7 then SUM(cost) else 0.00 end as [jul],
                            case when x.[month] = 8 then SUM(cost) else 0.00 end as [aug],
                            case when x.[month] = 9 then SUM(cost) else 0.00 end as [sept],
                            case when x.[month] = 10 then SUM(cost) else 0.00 end as [oct],
                            case when x.[month] = 11 then SUM(cost) else 0.00 end as [nov],
                            case when x.[month] = 12 then SUM(cost) else 0.00 end as [dec]
                        from
                            (
                                " +
                           sql +

                              @"
                            )x
                            where ro01_cont is not null
                            group by " + " ro02_code" + @" , cd44_desc" +

                        @", x.ro01_cont, [month]
                )y
                WHERE ISNULL(ro02_code,'') <> '' and " + " ro02_code" + " in (" + filter + ") " + @"
                group by " + " ro02_code" + @" , cd44_desc";
        	}
        	
        	
            return sql;
        }

        /// <summary>
        /// Returns one company's innermost subsystem query for trucks: one row per order line
        /// (ro02) with code, description, truck, service date, cost and period number. An empty
        /// strComp reads tables and fn_GetCost from dbo; otherwise they come from the database
        /// named from the code. Only orders with a truck, a line code, a null ro01_vdate and a
        /// service date between start and end, inclusive, are kept.
        /// </summary>
        string _buildSQLSubsystemVehicle(string strComp, string start, string end){
            // Line cost is parts and labor booked against that order and line code, plus ro05 cost
            // less ro05 warranty credit, plus a contract share. The share applies only when
            // ro01_conuse is 1 and that base is positive. Contype 1 adds conamt percent of parts
            // plus labor. Any other contype splits conamt evenly over the order's ro02 rows, so
            // 100.00 over 3 rows gives 33.33 to two rows. The row matching the descending-ordered
            // code subquery gets 100.00 - 66.66 = 33.34, so the shares add up to conamt.
            string sql = @"
                                select " + " ro02_code" + @" , cd44_desc" + @",
                                    ro01_truk, RO01_SDTE, case when ro01_conuse = 1 and (isnull(part_cost,0.00) + isnull(ro06.laborTotal,0.00) + ISNULL(RO05_COST,0.00) - isnull(ro05_warrcred,0.00) > 0.00) then 
					                    case when ro01_contype = 1 then 
						                    (ISNULL(part_cost,0.00) + ISNULL(RO06.laborTotal,0.00)) * (ro01.ro01_conamt / 100.00) 
					                    else
						                    case when (select top 1 percent RO02_CODE from " + (strComp.Length > 0 ? "MELTEREN_" + strComp + "_COMP.dbo." : "dbo.") + @"ro02 where RO02_ROID = RO01_ID order by RO02_CODE desc) = RO02_CODE then
							                    RO01_CONAMT - (cast(ISNULL(ro01_conamt,0.00) / cntRO02.recordCount as decimal(18,2)) * (recordCount - 1))
						                    else
							                    cast(ISNULL(ro01_conamt,0.00) / cntRO02.recordCount as decimal(18,2))
						                    end
					                    end 
				                    else 
					                    0.00 
				                    end + isnull(part_cost,0.00) + isnull(ro06.laborTotal,0.00) + ISNULL(RO05_COST,0.00) - isnull(ro05_warrcred,0.00) as cost,"+
					                    (this.byMonth ? "DATEPART(month,ro01_sdte) as [month] " : "DATEPART(year,ro01_sdte)-"+year_start+" as [month] ")+@"
                                from " + (strComp.Length > 0 ? "MELTEREN_" + strComp + "_COMP.dbo." : "dbo.") + @"RO01
                                left outer join (select COUNT(*) as recordCount, RO02_ROID from " + (strComp.Length > 0 ? "MELTEREN_" + strComp + "_COMP.dbo." : "dbo.") + @"RO02 group by ro02_roid)cntRO02 on cntRO02.RO02_ROID=RO01_ID
				                left outer join " + (strComp.Length > 0 ? "MELTEREN_" + strComp + "_COMP.dbo." : "dbo.") + @"ro02 on ro02.ro02_roid=ro01_id
                                left outer join (   select ro03_roid, SUM(isnull(ro03_tcost,0.00)) - SUM(isnull(ro03_warrcred,0.00)) - SUM(isnull(ro03_corecred,0.00)) as part_cost ,
									                    RO03_REPID
                                                    from " + (strComp.Length > 0 ? @"MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".ro03 
                                                    inner join " + (strComp.Length > 0 ? @"MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".ro01 on RO01_ID=RO03_ROID
                                                    inner join " + (strComp.Length > 0 ? "MELTEREN_" + strComp + "_COMP.dbo." : "dbo.") + @"RO02 on RO02_ROID=RO01_ID and RO02_CODE=RO03_REPID
                                                    group by RO03_ROID,RO01_CONAMT,RO01_CONTYPE,RO01_CONAMT,RO01_CONUSE,RO03_REPID
                                                )RO03 on ro03.RO03_ROID=RO01_ID and RO03_REPID=RO02_CODE
				                left outer join (	select sum(CD37.CD37_PROD * isnull(" + (strComp.Length > 0 ? "MELTEREN_" + strComp + "_COMP.dbo." : "dbo.") + @"fn_GetCost('EC01', ro04_mech, ro06_stim),0) 
								                            * (cast(datediff(MINUTE,ro06_stim,ro06_etim) as decimal(18,2)) / 60.00)) - 
								                            sum(isnull(ro04.RO04_WARRCRED,0.00)) as laborTotal, ro04_roid,RO04_RCODE
								                    from " + (strComp.Length > 0 ? @"MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".RO04
								                    inner join " + (strComp.Length > 0 ? @"MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".RO06 on RO06_LABORID=RO04_ID
								                    inner join " + (strComp.Length > 0 ? "MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".CD37 on CD37_CODE = RO06_LCODE
								                    group by RO04_ROID,RO04_RCODE
								                    )ro06 on ro06.RO04_ROID=RO01_ID and RO04_RCODE=RO02_CODE
                                left outer join (select ro05_cost, ro05_roid,ro05_warrcred from " + (strComp.Length > 0 ? "MELTEREN_" + strComp + "_COMP.dbo." : "dbo.") + @"ro05)ro05 on ro05_roid = ro01_id			
                                " + "\r\n                                  left outer join CD44 on CD44_CODE=RO02_CODE" + @" 
                                where ro01_sdte between '" + start + @"' and '" + end + @"' and ro01_truk is not null and RO02_CODE is not null and ro01_vdate is null
                            ";
            // Labor per order and code sums CD37_PROD times the fn_GetCost rate for the mechanic
            // at the labor start time (0 when null), times the hours from minutes between start
            // and end over 60, then subtracts RO04 warranty credit. ro05 is joined by order id
            // only, so its cost and credit are added to each line of the order. The CD44 lookup in
            // this text carries no database prefix, so it resolves in the connection's current
            // database.
            return sql;
        }
        
        /// <summary>
        /// Container counterpart of _buildSQLSubsystemVehicle with the same cost rules, keyed on
        /// ro01_cont. Here the CD44 lookup is also read from the per-company database.
        /// </summary>
        string _buildSQLSubsystemContainer(string strComp, string start, string end){
            // In year mode [month] is the order's year minus year_start. With start year Y, an
            // order in year Y+2 gets 3 and lands in the third column.
            string sql = @"
								select " + " ro02_code" + @" , cd44_desc" + @",
                                    ro01_cont, RO01_SDTE, case when ro01_conuse = 1 and (isnull(part_cost,0.00) + isnull(ro06.laborTotal,0.00) + ISNULL(RO05_COST,0.00) - isnull(ro05_warrcred,0.00) > 0.00) then 
					                case when ro01_contype = 1 then 
						                (ISNULL(part_cost,0.00) + ISNULL(RO06.laborTotal,0.00)) * (ro01.ro01_conamt / 100.00) 
					                else
						                    case when (select top 1 percent RO02_CODE from " + (strComp.Length > 0 ? "MELTEREN_" + strComp + "_COMP.dbo." : "dbo.") + @"ro02 where RO02_ROID = RO01_ID order by RO02_CODE desc) = RO02_CODE then
							                    RO01_CONAMT - (cast(ISNULL(ro01_conamt,0.00) / cntRO02.recordCount as decimal(18,2)) * (recordCount - 1))
						                    else
							                    cast(ISNULL(ro01_conamt,0.00) / cntRO02.recordCount as decimal(18,2))
						                    end
					                end 
				                else 
					                0.00 
				                end + isnull(part_cost,0.00) + isnull(ro06.laborTotal,0.00) + ISNULL(RO05_COST,0.00) - isnull(ro05_warrcred,0.00)  as cost, "+
					                (this.byMonth ? "DATEPART(month,ro01_sdte) as [month] " : "DATEPART(year,ro01_sdte)-"+year_start+" as [month] ")+@"
                                from " + (strComp.Length > 0 ? "MELTEREN_" + strComp + "_COMP.dbo." : "dbo.") + @"RO01
                                left outer join (select COUNT(*) as recordCount, RO02_ROID from " + (strComp.Length > 0 ? "MELTEREN_" + strComp + "_COMP.dbo." : "dbo.") + @"RO02 group by ro02_roid)cntRO02 on cntRO02.RO02_ROID=RO01_ID
				                left outer join " + (strComp.Length > 0 ? "MELTEREN_" + strComp + "_COMP.dbo." : "dbo.") + @"ro02 on ro02.ro02_roid=ro01_id
                                left outer join (   select ro03_roid, SUM(isnull(ro03_tcost,0.00)) - SUM(isnull(ro03_warrcred,0.00)) - SUM(isnull(ro03_corecred,0.00)) as part_cost ,
										                RO03_REPID
                                                    from " + (strComp.Length > 0 ? @"MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".ro03 
                                                    inner join " + (strComp.Length > 0 ? @"MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".ro01 on RO01_ID=RO03_ROID
                                                    inner join " + (strComp.Length > 0 ? @"MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".RO02 on RO02_ROID=RO01_ID and RO02_CODE=RO03_REPID
                                                    group by RO03_ROID,RO01_CONAMT,RO01_CONTYPE,RO01_CONAMT,RO01_CONUSE,RO03_REPID
                                                )RO03 on ro03.RO03_ROID=RO01_ID and RO03_REPID=RO02_CODE
				                left outer join (	select sum(CD37.CD37_PROD * isnull(" + (strComp.Length > 0 ? @"MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".fn_GetCost('EC01', ro04_mech, ro06_stim),0) 
										                * (cast(datediff(MINUTE,ro06_stim,ro06_etim) as decimal(18,2)) / 60.00)) - 
										                sum(isnull(ro04.RO04_WARRCRED,0.00)) as laborTotal, ro04_roid,RO04_RCODE
										                from " + (strComp.Length > 0 ? @"MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".RO04
								                        inner join " + (strComp.Length > 0 ? @"MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".RO06 on RO06_LABORID=RO04_ID
								                        inner join " + (strComp.Length > 0 ? @"MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".CD37 on CD37_CODE = RO06_LCODE
								                        group by RO04_ROID,RO04_RCODE
								                        )ro06 on ro06.RO04_ROID=RO01_ID and RO04_RCODE=RO02_CODE
                                left outer join (select ro05_cost, ro05_roid, ro05_warrcred from " + (strComp.Length > 0 ? @"MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".ro05)ro05 on ro05_roid = ro01_id			
                                " + "\r\n                                  left outer join " + (strComp.Length > 0 ? "MELTEREN_" + strComp + "_COMP.dbo." : "dbo.") + "CD44 on CD44_CODE=RO02_CODE" + @" 
                                where ro01_sdte between '" + start + @"' and '" + end + @"' and ro01_cont is not null and RO02_CODE is not null and ro01_vdate is null
";
            return sql;
        }

		/// <summary>
		/// Returns one company's inner query for trucks under Asset or AssetType grouping: one row
		/// per order with the detail columns, truck, service date, cost and period. The Replace
		/// calls insert the database prefix after every occurrence of "join" in the caller's
		/// clauses, so each clause must name its table right after that word.
		/// </summary>
		string _buildSqlVehicle(string strComp, string strStartDate, string strEndDate, string detailField, string detailDescField, string groupField, string groupDescField, string ro02, string joins){
			joins = joins.Replace("join","join "+(strComp.Length > 0 ? "MELTEREN_"+strComp+"_COMP.dbo." : "dbo."));
			ro02 = ro02.Replace("join","join "+(strComp.Length > 0 ? "MELTEREN_"+strComp+"_COMP.dbo." : "dbo."));

            // Cost here covers the whole order: parts and labor summed over all lines, plus ro05
            // cost less its credit. It also adds the contract amount when ro01_conuse is 1 and
            // that total is positive, either conamt percent of parts plus labor (contype 1) or the
            // full conamt, unsplit. For Asset only TR01_DESC is carried, because the outer layers
            // rebuild the label from it and the truck number.
            string sql = @"
						select " + ((this.group == GroupBy.Asset) ? "TR01_DESC" : (detailField+","+detailDescField)) + "," +
                        ((this.group == GroupBy.Asset && this.groupByType) ? (groupField+","+groupDescField+",") : "") + @"
                                            ro01_truk, RO01_SDTE, 
                                            case when ro01_conuse = 1 and (isnull(part_cost,0.00) + isnull(ro06.laborTotal,0.00) + ISNULL(RO05_COST,0.00) - isnull(ro05_warrcred,0.00) > 0.00) then
					                    case when ro01_contype = 1 then 
						                    (ISNULL(part_cost,0.00) + ISNULL(RO06.laborTotal,0.00)) * (ro01.ro01_conamt / 100.00) 
					                    else
                                                cast(ISNULL(ro01_conamt,0.00) as decimal(18,2))
					                    end 
				                    else 
					                    0.00 
				                    end +                                           
                                        isnull(part_cost,0.00) + isnull(ro06.laborTotal,0.00) + ISNULL(RO05_COST,0.00) - isnull(ro05_warrcred,0.00) as cost, "+
					                       (this.byMonth ? "DATEPART(month,ro01_sdte) as [month] " : "DATEPART(year,ro01_sdte)-"+year_start+" as [month] ")+@" 
				                        from " + (strComp.Length > 0 ? "MELTEREN_" + strComp + "_COMP.dbo." : "dbo.") + @"RO01
                                        left outer join (select COUNT(*) as recordCount, RO02_ROID from " + (strComp.Length > 0 ? "MELTEREN_" + strComp + "_COMP.dbo." : "dbo.") + @"RO02 group by ro02_roid)cntRO02 on cntRO02.RO02_ROID=RO01_ID
                                        " + ro02 + @"
				                        left outer join (   select ro03_roid, SUM(isnull(ro03_tcost,0.00))
						                        - SUM(isnull(ro03_warrcred,0.00)) - SUM(isnull(ro03_corecred,0.00)) as part_cost 
                                                            from " + (strComp.Length > 0 ? @"MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".ro03 
                                                            inner join " + (strComp.Length > 0 ? @"MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".ro01 on RO01_ID=RO03_ROID
                                                            group by RO03_ROID,RO01_CONAMT,RO01_CONTYPE,RO01_CONAMT,RO01_CONUSE
                                                        )RO03 on RO03_ROID=RO01_ID
				                        left outer join (	select sum(CD37.CD37_PROD * isnull(" + (strComp.Length > 0 ? @"MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".fn_GetCost('EC01', ro04_mech, ro06_stim),0) 
                                                                * (cast(datediff(MINUTE,ro06_stim,ro06_etim) as decimal(18,2)) / 60.00)) - 
                                                                sum(isnull(ro04.RO04_WARRCRED,0.00)) as laborTotal, ro04_roid
										                        from " + (strComp.Length > 0 ? @"MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".RO04
								                        inner join " + (strComp.Length > 0 ? @"MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".RO06 on RO06_LABORID=RO04_ID
								                        inner join " + (strComp.Length > 0 ? @"MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".CD37 on CD37_CODE = RO06_LCODE
								                        group by RO04_ROID
								                        )ro06 on ro06.RO04_ROID=RO01_ID
				                        left outer join (select ro05_cost, ro05_roid, ro05_warrcred from " + (strComp.Length > 0 ? @"MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".ro05)ro05 on ro05_roid = ro01_id				
				                        "+joins+@"
                                        where ro01_sdte between '"+strStartDate+@"' and '"+strEndDate+@"' and ro01_vdate is null";
			// Only dates and ro01_vdate are checked here; the wrapping query discards rows without
			// a truck.
			return sql;
		}

		/// <summary>
		/// Container version of _buildSqlVehicle with the same per-order cost and the same prefix
		/// insertion into the join clauses. It always selects ro01_cont first.
		/// </summary>
		string _buildSqlContainer(string strComp, string strStartDate, string strEndDate, string detailField, string detailDescField, string groupField, string groupDescField, string ro02, string joins){
			joins = joins.Replace("join","join "+(strComp.Length > 0 ? "MELTEREN_"+strComp+"_COMP.dbo." : "dbo."));
			ro02 = ro02.Replace("join","join "+(strComp.Length > 0 ? "MELTEREN_"+strComp+"_COMP.dbo." : "dbo."));

            // For Asset it carries size, unit of measure and type description so the outer layers
            // can build the composite label. For type grouping it adds only the type code, since
            // the description column is already present.
            string sql = @"
						select ro01_cont," + ((this.group == GroupBy.Asset) ? "CI01_SIZE, CI01_UOM, CD16_DESC" : (detailField+","+detailDescField)) + "," +
                        ((this.group == GroupBy.Asset && this.groupByType) ? (groupField + ",") : "") + @"
                                            RO01_SDTE, 
                                            case when ro01_conuse = 1 and (isnull(part_cost,0.00) + isnull(ro06.laborTotal,0.00) + ISNULL(RO05_COST,0.00) - isnull(ro05_warrcred,0.00) > 0.00) then
					                    case when ro01_contype = 1 then 
						                    (ISNULL(part_cost,0.00) + ISNULL(RO06.laborTotal,0.00)) * (ro01.ro01_conamt / 100.00) 
					                    else
                                                cast(ISNULL(ro01_conamt,0.00) as decimal(18,2))
					                    end 
				                    else 
					                    0.00 
				                    end +                                           
                                        isnull(part_cost,0.00) + isnull(ro06.laborTotal,0.00) + ISNULL(RO05_COST,0.00) - isnull(ro05_warrcred,0.00)  as cost, "+
					                       (this.byMonth ? "DATEPART(month,ro01_sdte) as [month] " : "DATEPART(year,ro01_sdte)-"+year_start+" as [month] ")+@"
				                        from " + (strComp.Length > 0 ? "MELTEREN_" + strComp + "_COMP.dbo." : "dbo.") + @"RO01
                                        left outer join (select COUNT(*) as recordCount, RO02_ROID from " + (strComp.Length > 0 ? "MELTEREN_" + strComp + "_COMP.dbo." : "dbo.") + @"RO02 group by ro02_roid)cntRO02 on cntRO02.RO02_ROID=RO01_ID
                                        " + ro02 + @"
				                        left outer join (   select ro03_roid, 
								                            sum(isnull(ro03_tcost,0.00)) - SUM(isnull(ro03_warrcred,0.00)) - SUM(isnull(ro03_corecred,0.00)) as part_cost 
                                                            from " + (strComp.Length > 0 ? @"MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".ro03 
                                                            inner join " + (strComp.Length > 0 ? @"MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".ro01 on RO01_ID=RO03_ROID
                                                            group by RO03_ROID,RO01_CONAMT,RO01_CONTYPE,RO01_CONAMT,RO01_CONUSE
                                                        )RO03 on RO03_ROID=RO01_ID
				                        left outer join (	select sum(CD37.CD37_PROD * isnull(" + (strComp.Length > 0 ? @"MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".fn_GetCost('EC01', ro04_mech, ro06_stim),0) 
                                                                * (cast(datediff(MINUTE,ro06_stim,ro06_etim) as decimal(18,2)) / 60.00)) - 
                                                                sum(isnull(ro04.RO04_WARRCRED,0.00)) as laborTotal, ro04_roid
										                        from " + (strComp.Length > 0 ? @"MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".RO04
								                        inner join " + (strComp.Length > 0 ? @"MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".RO06 on RO06_LABORID=RO04_ID
								                        inner join " + (strComp.Length > 0 ? @"MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".CD37 on CD37_CODE = RO06_LCODE
								                        group by RO04_ROID
								                        )ro06 on ro06.RO04_ROID=RO01_ID
				                        left outer join (select ro05_cost, ro05_roid, ro05_warrcred from " + (strComp.Length > 0 ? @"MELTEREN_" + strComp + "_COMP.dbo" : "dbo") + @".ro05)ro05 on ro05_roid = ro01_id				
				                        "+joins+@"
                                        where ro01_sdte between '"+strStartDate+@"' and '"+strEndDate+@"' and ro01_vdate is null";
									
			// Only dates and ro01_vdate are checked here; the wrapping query discards rows without
			// a container.
			return sql;
		}
	}
}
