/*
 * Builds a repair-order cost report for a date range, grouped by repair priority, repair reason or
 * failure code, for either trucks or containers. The constructor only stores these choices and
 * sets up the Crystal report, file name and page layout. CustomizeReport does the work later: it
 * sets the report parameters, builds one large SQL text from pieces, runs it for the listed
 * companies through UnionQuery and GetTableIntoDataSet, and hands the resulting REPAIRS table to
 * the report. The grouping choice drives both the captions and the code tables that fill the group
 * and the two detail columns, so the two branch chains in CustomizeReport must stay in step.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using TxReport.ReportRepairKit;
using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportRepairCostByClassOrReason
{
  #region Report
  /// <summary>
  /// Report wrapper whose data only exists once CustomizeReport returns true. When it returns
  /// false, the user has already seen a no-records dialog and the data set is left unchanged.
  /// </summary>
  public class Report_RepairCostByClassOrReason : TxReport.ReportBase.TxReport
  {
    /// <summary>
    /// Chooses which code table forms the report group; the other two become the detail columns.
    /// </summary>
    public enum RepairCostGroup
    {
      Class = 0,
      Reason = 1,
      FailCode = 2,
      // the names the Report Center screen uses
      RepairPriority = Class,
      RepairReason = Reason,
      FailureCode = FailCode
    }

    #region Private Members
    /// <summary>
    /// Read twice in CustomizeReport, once for the captions and once for the SQL table prefixes.
    /// Any value other than Class or Reason falls through to the failure-code branch in both
    /// places.
    /// </summary>
    private readonly RepairCostGroup group;
    /// <summary>
    /// Pasted verbatim between the parentheses of the SQL IN clause on the group code, so it must
    /// be a comma-separated list of SQL literals. Including an empty-string literal keeps orders
    /// with no group code, which show code '' and a "No ..." description.
    /// </summary>
    private readonly string groupList;
    /// <summary>
    /// When true, assets come from tr01 joined on ro01_truk; when false, from ci01 joined on
    /// ro01_cont. The value is also passed to the report as isByVehicle.
    /// </summary>
    private readonly bool isTruck;
    private DateTime end;
    private DateTime start;
    /// <summary>
    /// Shown as the Companies parameter and passed to UnionQuery. It must not be null, because
    /// string.Join throws on a null array.
    /// </summary>
    private string[] _companies;
    #endregion
    #region Constructor
    public Report_RepairCostByClassOrReason(DateTime startDate, DateTime endDate, bool isTruck, RepairCostGroup group, string groupList, string[] companies) : base()
    {
      // The typed data set assigned here is only held until CustomizeReport succeeds and replaces
      // it with an untyped set containing the REPAIRS table.
      this.CrystalReport = new CrystalReport_RepairCostByClassOrReason();
      this.ReportDataSet = new DataSet_RepairCostByClassOrReason();
      this.ReportFileName = "CrystalReport_RepairCostByClassOrReason.rpt";
      this.bDefaultReport = CustReport.bDefault_ReportRepairCostByClassOrReason;
      this.TopMargin = 500;
      this.BottomMargin = 0;
      ReportOrientation = TxReportOrientation.Landscape;

      _companies = companies;
      this.start = startDate;
      this.end = endDate;
      this.group = group;
      this.groupList = groupList;
      this.isTruck = isTruck;
    }
    #endregion
    #region Methods
    public override bool CustomizeReport()
    {
      SetDiscreteParameterValue("Companies", string.Join(", ", _companies));
      // Stamp made of the user id followed by the current local time in MM/dd/yyyy hh:mm tt form.
      SetDiscreteParameterValue("user", MelveZo.User.strUserId + " " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt"));
      SetDiscreteParameterValue("company", MelveZo.User.strLoggedInCompanyCode + " - " + MelveZo.User.strLoggedInCompanyName);
      SetDiscreteParameterValue("isByVehicle", isTruck);

      string groupingName = "";
      string detailName = "";
      string detailName2 = "";

      // Header captions for the chosen grouping. For example, Reason gives "Repair Reason" as the
      // group caption, with "Repair Priority" and "Failure Code" as the two detail captions.
      if (group == RepairCostGroup.Class)
      {
        groupingName = "Repair Priority";
        detailName = "Repair Reason";
        detailName2 = "Failure Code";
      }
      else if (group == RepairCostGroup.Reason)
      {
        groupingName = "Repair Reason";
        detailName = "Repair Priority";
        detailName2 = "Failure Code";
      }
      else
      {
        groupingName = "Failure Code";
        detailName = "Repair Priority";
        detailName2 = "Repair Reason";
      }

      SetDiscreteParameterValue("groupingName", groupingName);
      SetDiscreteParameterValue("detailName", detailName);
      SetDiscreteParameterValue("detailName2", detailName2);
      // ToShortDateString follows the current culture, unlike the SQL dates below, which use a
      // fixed format.
      SetDiscreteParameterValue("daterange", start.ToShortDateString() + " - " + end.ToShortDateString());

      DataSet dsRepairs = new DataSet();

      string col = "";
      string detailCol = "";
      string detailColDescription = "";

      // Table prefixes that match the captions above, following the joins: cd39 pairs with
      // ro01_repcls (Repair Priority), cd40 with ro01_reprsn (Repair Reason) and cd55 with
      // ro01_failcode (Failure Code). For Reason, group_Code reads cd40_code, while detail_Code
      // reads cd39 and detail_Code2 reads cd55.
      if (group == RepairCostGroup.Class)
      {
        col = "cd39";
        detailCol = "cd40";
        detailColDescription = "cd55";
      }
      else if (group == RepairCostGroup.Reason)
      {
        col = "cd40";
        detailCol = "cd39";
        detailColDescription = "cd55";
      }
      else
      {
        col = "cd55";
        detailCol = "cd39";
        detailColDescription = "cd40";
      }

      // This is an inner join, so repair orders whose asset has no row with the MI flag equal to 1
      // drop out of every cost branch. The truck and container variants both expose the same
      // assetName column, which becomes ASSET.
      string part_from = @" inner join 
                (
	                select 
		                tr01_numb,
		                cast(tr01_numb as varchar(20)) + ' - ' + tr01_desc as assetName 
	                from 
		                @TRUXDB.dbo.tr01 
	                where 
		                TR01_MI=1 
                )assets on tr01_numb=ro01_truk ";
      if (isTruck == false)
        part_from = @" inner join 
                    (
	                    select 
		                    ci01_unit,
		                    ci01_unit + ' - ' + cast(ci01_size as varchar(20)) + ' ' + ci01_uom + ' ' + cd16_desc as assetName
	                    from 
		                    @TRUXDB.dbo.ci01
	                    inner join @TRUXDB.dbo.cd16 on cd16_code=ci01_type 
                        where  
                            CI01_MI=1 
                    )assets on ci01_unit=ro01_cont ";

      // Dates are written as yyyyMMdd with the invariant culture so SQL Server reads them the same
      // under any language setting, and the range is inclusive at both ends. The outer SELECT sums
      // the four cost columns per order and grouping combination. A missing group description
      // becomes "No " plus the grouping caption, for example "No Failure Code".
      string part_start = " DECLARE @DATE1 SMALLDATETIME\r\n" +
              "                DECLARE @DATE2 SMALLDATETIME\r\n" +
              "                SET @DATE1 = '" + start.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + @"'
                SET @DATE2 = '" + end.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + @"'

                SELECT 
	                RONUMBER,
	                [DATE],
	                ASSET,
	                SUM(PARTCOST) AS PARTCOST, 
	                SUM(LABORCOST) AS LABORCOST, 
	                SUM(CONSUMABLECOST) AS CONSUMABLECOST, 
	                SUM(TOTALCOST) AS TOTALCOST,
	                ISNULL(GROUP_CODE,'') AS GROUP_CODE,
	                ISNULL(GROUP_DESC,'No " + groupingName + @"') AS GROUP_DESC, 
	                DETAIL_CODE,
	                DETAIL_DESC,
	                DETAIL_CODE2, 
	                DETAIL_DESC2,
                    SY03_CODE
                FROM 
                ( ";

      // Four UNION ALL branches return rows with the same fourteen columns in the same order, so
      // any column change must be made in all four. Each branch reads only in-range orders whose
      // RO01_VDATE is null. Parts cost is RO03_TCOST less warranty and core credits, with nulls
      // treated as zero. Labor cost is the minutes between ro06_stim and ro06_etim divided by 60,
      // times cd37_prod, summed per ro04 line, times the fn_GetCost rate, less warranty credit: 90
      // minutes with cd37_prod 1 at rate 40 gives 60. The third branch takes ro05 cost less
      // warranty credit.
      string part_1 = @" select  
		            RO01_NUMBER as ronumber, 
		            RO01.RO01_SDTE as [date],
		            assets.assetName as asset,
		            isnull(RO03_TCOST,0.00) - isnull(RO03_WARRCRED,0.00) - isnull(RO03_CORECRED,0.00) as partCost,
		            0.00 as laborCost,
		            0.00 as consumableCost,
		            isnull(RO03_TCOST,0.00) - isnull(RO03_WARRCRED,0.00) - isnull(RO03_CORECRED,0.00) as totalCost,
		            " + col + @"_code as group_Code,
		            " + col + @"_desc as group_Desc, 
		            " + detailCol + @"_code as detail_Code,
		            " + detailCol + @"_desc as detail_Desc,
		            " + detailColDescription + @"_code as detail_Code2,
		            " + detailColDescription + @"_desc as detail_Desc2,
                    @COMPANYCODE as SY03_CODE
	            from 
	            (
		            SELECT 
			            * 
		            FROM 
			            @TRUXDB.dbo.RO01 
		            WHERE 
			            RO01_SDTE >= @DATE1 AND 
			            RO01_SDTE <= @DATE2 AND 
			            RO01_VDATE IS NULL
	            ) RO01
	            left outer join @TRUXDB.dbo.RO03 on RO01_ID=RO03_ROID
	            left outer join @TRUXDB.dbo.PT01 on PT01_NUMBER = RO03_PART 
	            " + part_from + @"
	            left outer join @TRUXDB.dbo.CD51 on CD51_CODE=PT01_CCAT
	            left outer join @TRUXDB.dbo.VE01 on VE01_CODE=RO03_VEND
	            left outer join @TRUXDB.dbo.cd40 on cd40_code=ro01_reprsn
	            left outer join @TRUXDB.dbo.cd39 on cd39_code=ro01_repcls
	            left outer join @TRUXDB.dbo.cd55 on cd55_code=ro01_failcode

	            union all 

	            SELECT 
		            RO01.RO01_NUMBER as ronumber,
		            RO01.RO01_SDTE as [date],
		            assets.assetName as asset,
		            0.00 as partCost,
		            (cost * isnull(@TRUXDB.dbo.fn_GetCost('EC01',ro04_mech,ro01_sdte),0.00)) - isnull(ro04_warrcred,0.00) as laborCost,
		            0.00 as consumableCost,
		            (cost * isnull(@TRUXDB.dbo.fn_GetCost('EC01',ro04_mech,ro01_sdte),0.00)) - isnull(ro04_warrcred,0.00) as totalCost,
		            " + col + @"_code as group_Code,
		            " + col + @"_desc as group_Desc, 
		            " + detailCol + @"_code as detail_Code,
		            " + detailCol + @"_desc as detail_Desc,
		            " + detailColDescription + @"_code as detail_Code2,
		            " + detailColDescription + @"_desc as detail_Desc2,
                    @COMPANYCODE as SY03_CODE
	            FROM 
		            @TRUXDB.dbo.RO04 
	            INNER JOIN 
	            (
		            SELECT 
			            * 
		            FROM 
			            @TRUXDB.dbo.RO01 
		            WHERE 
			            RO01_SDTE >= @DATE1 AND 
			            RO01_SDTE <= @DATE2 AND 
			            RO01_VDATE IS NULL 
	            )RO01 ON RO01_ID=RO04_ROID 
	            " + part_from + @"
	            LEFT OUTER JOIN @TRUXDB.dbo.RM04 ON RM04_NUMB = RO04_MECH
	            LEFT OUTER JOIN 
	            (	
		            SELECT 
			            sum(DATEDIFF(minute,ro06_stim,ro06_etim)/60.00 * cd37_prod) as cost, 
			            ro06_laborid
		            from 
			            @TRUXDB.dbo.ro06 
		            left outer join @TRUXDB.dbo.cd37 on cd37_code=ro06_lcode 
		            group by 
			            ro06_laborid
	            )ro06 on ro06_laborid=ro04_id
	            left outer join @TRUXDB.dbo.cd40 on cd40_code=ro01_reprsn
	            left outer join @TRUXDB.dbo.cd39 on cd39_code=ro01_repcls
	            left outer join @TRUXDB.dbo.cd55 on cd55_code=ro01_failcode

	            union all

	            select 
		            RO01.RO01_NUMBER as ronumber,
		            RO01.RO01_SDTE as [date],
		            assets.assetName as asset,
		            0.00 as partCost,         
		            ISNULL(ro05_cost,0.00)- ISNULL(RO05_WARRCRED,0) as laborCost,
		            0.00 as consumableCost,
		            ISNULL(ro05_cost,0.00)- ISNULL(RO05_WARRCRED,0) as totalCost,
		            " + col + @"_code as group_Code,
		            " + col + @"_desc as group_Desc, 
		            " + detailCol + @"_code as detail_Code,
		            " + detailCol + @"_desc as detail_Desc,
		            " + detailColDescription + @"_code as detail_Code2,
		            " + detailColDescription + @"_desc as detail_Desc2,
                    @COMPANYCODE as SY03_CODE
	            from 
	            (
		            SELECT 
			            * 
		            FROM 
			            @TRUXDB.dbo.RO01 
		            WHERE 
			            RO01_SDTE >= @DATE1 AND 
			            RO01_SDTE <= @DATE2 AND 
			            RO01_VDATE IS NULL 
	            ) ro01
	            inner join @TRUXDB.dbo.ro05 on RO05_ROID=RO01_ID and (RO05_COST is not null or RO05_WARRCRED is not null) 
	            " + part_from + @"
	            left outer join @TRUXDB.dbo.cd40 on cd40_code=ro01_reprsn
	            left outer join @TRUXDB.dbo.cd39 on cd39_code=ro01_repcls
	            left outer join @TRUXDB.dbo.cd55 on cd55_code=ro01_failcode

	            union all

	            select 
		            X.RO01_NUMBER as ronumber,
		            X.RO01_SDTE as [date],
		            assets.assetName as asset,
		            0.00 as partCost,
		            0.00 as laborCost,
		            case when x.ro01_conuse = 1 then case when x.ro01_contype = 1 then cst * (x.ro01_conamt / 100.00) else x.ro01_conamt end else 0.00 end as consumableCost, 
		            case when x.ro01_conuse = 1 then case when x.ro01_contype = 1 then cst * (x.ro01_conamt / 100.00) else x.ro01_conamt end else 0.00 end as totalCost,
		            " + col + @"_code as group_Code,
		            " + col + @"_desc as group_Desc, 
		            " + detailCol + @"_code as detail_Code,
		            " + detailCol + @"_desc as detail_Desc,
		            " + detailColDescription + @"_code as detail_Code2,
		            " + detailColDescription + @"_desc as detail_Desc2,
                    @COMPANYCODE as SY03_CODE
	            from 
	            (
		            select 
			            sum(cost) as cst, 
			            R2D2.ro01_id,
			            ro01_conuse,
			            ro01_contype,
			            ro01_conamt,
			            R2D2.RO01_NUMBER,
			            r2d2.RO01_SDTE
		            from 
		            (
			            select 
				            SUM(isnull(RO03_TCOST,0.00)) - SUM(isnull(ro03_warrcred,0.00)) - sum(ISNULL(ro03_corecred,0.00)) as cost,RO01_ID,
				            ro01_conuse, 
				            ro01_contype, 
				            ro01_conamt,
				            RO01_NUMBER,
				            RO01_SDTE
			            from 
			            (
				            SELECT 
					            * 
				            FROM 
					            @TRUXDB.dbo.RO01 
				            WHERE 
					            RO01_SDTE >= @DATE1 AND 
					            RO01_SDTE <= @DATE2 AND 
					            RO01_VDATE IS NULL
			            ) RO01
			            left outer join @TRUXDB.dbo.RO03 on RO01_ID=RO03_ROID
			            group by 
				            RO01_ID,
				            ro01_conuse,
				            ro01_contype,
				            ro01_conamt,
				            RO01_NUMBER,
				            RO01_SDTE
			            union all
			            select 
				            sum((rate * isnull(@TRUXDB.dbo.fn_GetCost('EC01',ro04_mech,ro01_sdte),0.00)) - isnull(ro04_warrcred,0.00)) as cost, 
				            ro01_id,
				            ro01_conuse,
				            ro01_contype,
				            ro01_conamt,
				            RO01_NUMBER,
				            RO01_SDTE								
			            from 
			            (
				            SELECT 
					            * 
				            FROM 
					            @TRUXDB.dbo.RO01 
				            WHERE 
					            RO01_SDTE >= @DATE1 AND 
					            RO01_SDTE <= @DATE2 AND 
					            RO01_VDATE IS NULL
			            ) RO01
			            left outer join @TRUXDB.dbo.RO04 on RO04_ROID=RO01_ID
			            LEFT OUTER JOIN 
			            (	
				            SELECT 
					            sum(DATEDIFF(minute,ro06_stim,ro06_etim)/60.00 * cd37_prod) as rate, 
					            ro06_laborid
				            from 
					            @TRUXDB.dbo.ro06 
				            left outer join @TRUXDB.dbo.cd37 on cd37_code=ro06_lcode 
				            group by 
					            ro06_laborid
			            )ro06 on ro06_laborid=ro04_id
			            group by 
				            RO01_ID,
				            ro01_conuse,
				            ro01_contype,
				            ro01_conamt,
				            RO01_NUMBER,
				            RO01_SDTE
		            )r2d2
		            group by 
			            R2D2.RO01_ID,
			            ro01_conuse,
			            ro01_contype,
			            ro01_conamt,
			            RO01_NUMBER,
			            RO01_SDTE
		            having 
			            SUM(cost) > 0.00
	            )x
	            inner join @TRUXDB.dbo.RO01 z on z.RO01_ID=x.RO01_ID 
	            " + part_from + @"
	            left outer join @TRUXDB.dbo.cd40 on cd40_code=ro01_reprsn
	            left outer join @TRUXDB.dbo.cd39 on cd39_code=ro01_repcls
	            left outer join @TRUXDB.dbo.cd55 on cd55_code=ro01_failcode
	            where 
		            case when x.ro01_conuse = 1 then case when x.ro01_contype = 1 then cst * (x.ro01_conamt / 100.00) else x.ro01_conamt end else 0.00 end > 0.00 ";

      // The last branch above adds a consumable charge only when ro01_conuse is 1. When
      // ro01_contype is 1, the charge is ro01_conamt percent of the order's summed parts and labor
      // cost (10 on 500 gives 50); otherwise it is ro01_conamt as a flat amount. Orders whose
      // parts-plus-labor total or whose charge is not above zero add no row. This closing text
      // then filters on the group list and collapses each order, asset and code combination into
      // one summed row.
      string part_end = @" )BLAH
                where 
	                isnull(group_code, '') in (" + groupList + @")
                GROUP BY 
                    SY03_CODE,
	                RONUMBER, 
	                GROUP_CODE, 
	                GROUP_DESC, 
	                DETAIL_CODE, 
	                DETAIL_DESC, 
	                [DATE], 
	                ASSET, 
	                DETAIL_CODE2, 
	                DETAIL_DESC2";

      // UnionQuery receives the opening, body and closing text together with the company list, and
      // its result is the query that runs. The @TRUXDB and @COMPANYCODE tokens are never declared
      // in the text itself.
      part_1 = MelveZo.CommonUtility.UnionQuery(part_start, part_1, part_end, _companies, true);
      // Fills a table named REPAIRS, which is the name checked below.
      dbCompany.GetTableIntoDataSet(dsRepairs, "REPAIRS", part_1);

      // Handles a missing table as well as an empty one. Returning false here leaves ReportDataSet
      // as the constructor set it.
      if (!dsRepairs.Tables.Contains("REPAIRS") || dsRepairs.Tables["REPAIRS"] == null || dsRepairs.Tables["REPAIRS"].Rows.Count == 0)
      {
        MelveZo.MessageDialogs.TxMessageDialog.Show("No records found to report.", "No Records", MessageBoxButtons.OK);
        return false;
      }

      this.ReportDataSet = dsRepairs;
      return true;
    }
    #endregion
  }
  #endregion
}
