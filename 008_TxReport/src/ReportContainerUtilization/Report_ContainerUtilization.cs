/*
 * Builds the container utilization report from a start and end date, filter lists for type, yard
 * and size, and an assignment choice. The constructor stores these criteria and binds the Crystal
 * report, its dataset, file name, landscape orientation and top margin. CustomizeReport then fills
 * the header parameters, composes one SQL query that works out assigned days per unit over the
 * date range, adds a WHERE clause from the criteria and loads the rows into table "CI01". It
 * returns false after showing a message when no rows match; otherwise it swaps in the loaded
 * dataset and returns true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using MelveZo;
using MelveZo.MessageDialogs;
using TxReport.ReportBase;


namespace TxReport.ReportContainerUtilization
{
    /// <summary>
    /// Report for per-unit assignment days; every criterion is fixed at construction and only read
    /// in CustomizeReport.
    /// </summary>
    public class Report_ContainerUtilization:TxReport.ReportBase.TxReport
    {
	    private DateTime startDate;
	    private DateTime endDate;
	    private List<string> types;
	    private List<string> yards;
	    private List<string> sizes;
	    private string containerAssignment;    
	    private bool allTypes;
	    private bool allYards;
	    private bool allSizes;

        /// <summary>
        /// Each all-flag overrides its list. When a flag is false its list is read, so it must be
        /// non-null; an empty list shows "Multiple" in the header and filters on IN ('').
        /// </summary>
        public Report_ContainerUtilization(DateTime startDate,DateTime endDate,List<string> types,bool allTypes,List<string> yards,bool allYards,List<string> sizes,bool allSizes,string containerAssignment)
        {
		    this.startDate = startDate;
            this.endDate = endDate;
            this.types = types;
            this.yards = yards;
            this.sizes = sizes;
            this.containerAssignment = containerAssignment;
            this.allTypes = allTypes;
            this.allYards = allYards;
            this.allSizes = allSizes;

            this.CrystalReport = new CrystalReport_ContainerUtilization();
		    this.ReportDataSet = new Dataset_ContainerUtilization();
            this.ReportFileName = "CrystalReport_ContainerUtilization.rpt";
            this.bDefaultReport = CustReport.bDefault_ReportContainerUtilization;
            this.ReportOrientation = TxReportOrientation.Landscape;
            this.TopMargin = 500;
        }

        public override bool CustomizeReport()
        {
            DataSet ds = new DataSet();
		    // Header stamp is the user id plus the current local time as month/day/year and
		    // 12-hour clock with AM/PM.
		    this.SetDiscreteParameterValue("user",User.strUserId + " - " + System.DateTime.Now.ToString("MM/dd/yyyy hh:mm tt"));            
		    this.SetDiscreteParameterValue("company",User.strLoggedInCompanyCode + " - " + User.strLoggedInCompanyName);
		    this.SetDiscreteParameterValue("dateRange",this.startDate.ToShortDateString() + " to " + this.endDate.ToShortDateString());
		
		    string strTypes = "";
		    if (this.allTypes)
		    {
			    strTypes = "All";
		    }
		    else if (this.types.Count == 1)
		    {
			    // A single chosen type shows its description, not its code; doubling apostrophes
			    // keeps a code such as O'X inside the SQL literal.
			    strTypes = dbCompany.ExecuteScalar("SELECT CD16_DESC FROM CD16 WHERE CD16_CODE='" + types[0].Replace("'","''") + "'").ToString();
		    }
		    else
		    {
                strTypes = "Multiple";
		    }
		    this.SetDiscreteParameterValue("types",strTypes);

		
		    string yardDesc = "";
		    if (this.allYards)
		    {
			    yardDesc = "All";
		    }
		    else if (this.yards.Count == 1)
		    {
			    // Same single-item lookup as for types, against the yard table.
			    yardDesc = dbCompany.ExecuteScalar("SELECT CD30_DESC FROM CD30 WHERE CD30_CODE='" + this.yards[0].Replace("'","''") + "'").ToString();
		    }
		    else
		    {
			    yardDesc =  "Multiple";
		    }
		    this.SetDiscreteParameterValue("yards",yardDesc);


		    string sizeDesc = "";
		    if (this.allSizes)
		    {
			    sizeDesc = "All";
		    }
		    else if (this.sizes.Count == 1)
		    {
			    // Size strings are already "size uom" text, the same form the filter below
			    // compares, so no lookup is needed.
			    sizeDesc = this.sizes[0];
		    }
		    else
		    {
			    sizeDesc = "Multiple";
		    }
		    this.SetDiscreteParameterValue("sizes",sizeDesc);

		    SetDiscreteParameterValue("assignmentType",this.containerAssignment);		
		
            // Dates are written as yyyyMMdd in the invariant culture so SQL Server reads them the
            // same whatever the local culture. Total is inclusive days: a range from the 1st to
            // the 10th gives datediff 9 + 1 = 10. Each overlapping assignment is clipped to the
            // range and its days are summed, with 1 added once per unit, so an open assignment
            // begun before the range gives 10 of 10, or 100%. Units with no overlap get 0 assigned
            // and the fallback total. The second join takes each unit's latest assignment;
            // isassigned is 1 when its end date is null, and location then shows cust-site-serv
            // instead of the yard.
            string sql = @"
                declare @date1 smalldatetime set @date1='" + this.startDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + @"'
                declare @date2 smalldatetime set @date2='" + this.endDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + @"'

                select ci01_unit,isnull(assigned,0) as assigned,isnull(total, datediff(day,@date1,@date2) + 1) as total,isnull(percentAssigned,0) as percentageAssigned,
	                cast(ci01_size as varchar(10)) + ' ' + ci01_uom as ci01_size, cast(isnull(isassigned,0) as bit) as isAssigned,
	                case when isassigned = 1 then 
		                cast(assignment.CI02_CUST as varchar(10)) + '-' + cast(assignment.ci02_site as varchar(10)) + '-' + cast(assignment.ci02_serv as varchar(10)) 
	                else
		                cd30_desc
	                end as [location], ci01_make, CI01_PDTE, ci01_life, lidtype.LIDTYPE_DESC, CI01_COLR, cd32_desc as CI01_STYLE, CI01_AVBL,ci01_cast,CI01_COMP,CI01_LOCK,ci01_rfid,
	                CI01_TYPE,cd16_desc

                from ci01
                left outer join(
		                select *, round(cast(assigned as decimal(18,2))/cast(total as decimal(18,2)) * 100.00,0) as percentAssigned
		                from (
			                select ci02_unit, 
				                sum(datediff(day, case when ci02_adate < @date1 then @date1 else ci02_adate end, case when ci02_udate is null or ci02_udate > @date2 then @date2 else ci02_udate end)) + 1 as assigned,
				                datediff(day,@date1,@date2) + 1 as total
			                from ci02
			                where (ci02_adate between @date1 and @date2 or ci02_udate between @date1 and @date2) or (ci02_adate < @date1 and ci02_udate is null) or (ci02_adate < @date1 and ci02_udate > @date2)
			                group by ci02_unit
		                )x
	                )ci02 on ci02_unit=CI01_UNIT
                left outer join (
	                select x.ci02_unit, x.maxDate,max(ci02.CI02_ID) as maxID, case when ci02.ci02_udate is null then 1 else 0 end as isassigned, ci02.ci02_cust,ci02.ci02_site,ci02.ci02_serv
	                from 
	                (
		                select ci02_unit, max(ci02_adate) as maxDate
		                from ci02
		                group by ci02_unit
	                )x
	                left outer join ci02 on x.ci02_unit=ci02.ci02_unit and x.maxdate=ci02.ci02_adate
	                group by x.ci02_unit,x.maxDate,ci02.ci02_cust,ci02.ci02_site,ci02.ci02_serv,ci02.ci02_udate
                )assignment on assignment.CI02_UNIT=ci01.ci01_Unit
                left outer join cd30 on cd30_code=ci01_yard
                left outer join melteren_data.dbo.LIDTYPE on lidtype.LIDTYPE_CODE=CI01_LIDS
                left outer join cd16 on cd16_code=ci01_type
                left outer join cd32 on cd32_code=ci01_style ";

		    // Filter pieces are collected here and joined with " and ", so any subset of criteria
		    // yields valid SQL.
		    string where = "";
		    string extra1 = "";
		    if (!this.allTypes)
		    {
			    // For types A and B this gives " cd16_code in ('A','B') ".
			    extra1 = " cd16_code in ('" + string.Join("','",this.types.Select(t => t.Replace("'","''"))) + "') ";
			    where = extra1;
		    }
		
		    string extra2 = "";
		    if (!this.allYards)
		    {
			    extra2 = " cd30_code in ('" + string.Join("','",this.yards.Select(y => y.Replace("'","''"))) + "') ";
			    if (where != "")
			    {
				    where += " and ";
			    }
			    where += extra2;
		    }
		
		    string extra3 = "";
		    if (!this.allSizes)
		    {
			    // Matches the composed size text, so size 20 with uom YD must be passed as "20
			    // YD".
			    extra3 = " cast(ci01_size as varchar(10)) + ' ' + ci01_uom in ('" + string.Join("','",this.sizes.Select(s => s.Replace("'","''"))) + "') ";
			    if (where != "")
			    {
				    where += " and ";
			    }
			    where += extra3;
		    }

		    // The comparison ignores case; any value other than assigned or unassigned adds no
		    // filter.
		    if (this.containerAssignment.ToUpper() == "ASSIGNED")
		    {
			    if (where != "") 
			    { 
				    where += " and "; 
			    }
			    where += " isAssigned = 1 ";
		    }
		    else if (this.containerAssignment.ToUpper() == "UNASSIGNED")
		    {
			    // isAssigned is null for units with no assignment rows at all, so isnull counts
			    // them as unassigned.
			    if (where != "")
			    { 
				    where += " and "; 
			    }
			    where += " isnull(isAssigned,0) = 0 ";
		    }
		
		    // The WHERE keyword is added only when at least one filter was built.
		    if (where != "") 
		    { 
			    sql += " where " + where; 
		    }
		
		    dbCompany.GetTableIntoDataSet(ds,"CI01",sql);
		
		    // An empty result stops the run: the message is shown and false tells the caller not
		    // to go on.
		    if (ds.Tables["CI01"].Rows.Count == 0)
		    {
			    TxMessageDialog.Show("No Records match given criteria.  Cannot generate report.","Container Utilization");
			    return false;
		    }

		    // The plain DataSet replaces the typed one set in the constructor; the rows sit in its
		    // "CI01" table.
		    this.ReportDataSet = ds;
		    return true;
        }
    }
}
