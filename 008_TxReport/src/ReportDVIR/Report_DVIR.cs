/*
 * Builds the data for a landscape Crystal report of vehicle inspection headers and their details,
 * for a comma-separated list of header ids. The constructor picks the report and dataset types and
 * normalizes the id list once into _DVIRH_ID. CustomizeReport later splices that string into the
 * IN clause of five SQL queries. The first query replaces the dataset with one holding its header
 * table, and the other four each add one table to it, so the header query must stay first; company
 * name and user id are then set as report parameters.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using System.Collections.Generic;
using System.Globalization;
using TxReport.ReportBase;
using MelveZo;
using CrystalDecisions.ReportSource;



namespace TxReport.ReportDVIR
{
    public class Report_DVIR : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// Normalized id list from SafeIdList, spliced verbatim into every IN (...) clause; null or
        /// empty input is stored as it is.
        /// </summary>
        string _DVIRH_ID = "";

        public Report_DVIR(string DVIRH_IDs) 
        {
            // The report class and dataset type are set together here, but CustomizeReport
            // replaces this dataset with the one returned by the header query.
            this.CrystalReport = new CrystalReport_DVIRS();
            this.ReportDataSet = new DataSet_DVIRS();

            this.ReportFileName = @"CrystalReport_DVIRS.rpt";
            this.bDefaultReport = CustReport.bdefault_ReportDVIR;

            this.TopMargin = 500;
            this.ReportOrientation = TxReportOrientation.Landscape;
            _DVIRH_ID = SafeIdList(DVIRH_IDs);
            
           
        }

        // numeric ids stay as they are, anything else becomes an escaped SQL string literal
        private static string SafeIdList(string ids)
        {
            // Null or empty input is returned unchanged, without splitting.
            if (string.IsNullOrEmpty(ids))
                return ids;

            List<string> items = new List<string>();
            foreach (string part in ids.Split(','))
            {
                string item = part.Trim();
                long number;
                // Parsed with the invariant culture, so a value like 42 or -7 passes through as a
                // bare number in the SQL list.
                if (long.TryParse(item, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                {
                    items.Add(item);
                }
                else
                {
                    // A value already wrapped in single quotes is unwrapped and its doubled quotes
                    // collapsed before re-escaping, so it is not quoted twice: 'x''y' becomes x'y
                    // and then 'x''y' again, and abc becomes 'abc'. An empty part, as in 1,,2,
                    // becomes ''.
                    if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                        item = item.Substring(1, item.Length - 2).Replace("''", "'");
                    items.Add("'" + item.Replace("'", "''") + "'");
                }
            }
            // Parts are rejoined with plain commas and no spaces, e.g. "12, abc" gives 12,'abc'.
            return string.Join(",", items);
        }

        public override bool CustomizeReport()
        {
            // Header query: each header row carries truck and driver text where the joins match,
            // the signature image from DVIRHSIG, and the company name and one-line address from a
            // cross join filtered by the logged-in company code; SY03_COUN 0 shows Canada and any
            // other value USA.
            string strSQL = @"  Select DVIRH_ID, DVIRH_USDOT,DVIRH_DTE,DVIRH_ODO,DVIRH_HOUR,DVIRH_LF,DVIRH_RF,DVIRH_LPO,DVIRH_LPI,DVIRH_RPI,DVIRH_RPO,DVIRH_LFO,DVIRH_LFI,DVIRH_RFI,DVIRH_RFO,DVIRH_LRO,
	                                   DVIRH_LRI,DVIRH_RRI,DVIRH_RRO,DVIRH_LTO,DVIRH_LTI,DVIRH_RTI,DVIRH_RTO,DVIRH_NOTE,SY03_NAME,COMP_ADDR, cast(DVIRH_TRUK as varchar)+'-'+TR01_DESC as DVIRH_TRUK,TR01_MAKE,TR01_LICN, RM04_FNAM+' '+RM04_LNAM as DRIVER,
                                       DVIRH_DRIVER,DVIRHSIG_IMG,DVIRH_TRIP  
                                from DVIRH
                                left outer join TR01 on TR01_NUMB=DVIRH_TRUK
                                left outer join RM04 on DVIRH_DRIVER= RM04_NUMB 
                                left outer join DVIRHSIG on DVIRH_ID=DVIRHSIG_LINK 
                                cross join 
                                ( 
                                    select  SY03_NAME, SY03_ADD1+' '+SY03_ADD2+','+SY03_CITY + ',' + SY03_STAT+ ',' + SY03_PZIP + ' '+ Case when SY03_COUN=0 then 'Canada' else 'USA' end as COMP_ADDR 
                                    from Melteren_data.dbo.SY03
                                    where SY03_CODE='" + (User.strLoggedInCompanyCode ?? "").Replace("'", "''") + @"'
                                )COMP 
                                where DVIRH_ID in (" + _DVIRH_ID + ")";

            // GetDataSet returns a new dataset holding table DVIR. The later GetTableIntoDataSet
            // calls add tables to this object, so this call has to come before them.
            this.ReportDataSet = this.dbCompany.GetDataSet(strSQL, "DVIR");

            //Measure Item few
            strSQL = @" Select DVIRD_LINK, IL01_DESC as desc_m, cast(DVIRD_VALUE as varchar)+' '+DVIRD_UOM as value_m  
                        from DVIRD 
                        inner join IL01 on DVIRD_ITEMID=IL01_ID 
                        where DVIRD_LINK in (" + _DVIRH_ID + ") and IL01_CHECKBOX=0";
            // Measured items (IL01_CHECKBOX=0) become value plus unit text, e.g. 12.5 and psi give
            // "12.5 psi".
            this.dbCompany.GetTableIntoDataSet(this.ReportDataSet, "MeasureItem", strSQL);

            //For Vehicle Inspect List
            strSQL = @" Select distinct DVIRD_LINK,IL01_DESC as desc_v,DVIRD_CHECK as inspected_v, isnull(IL00_NAME,'') as IL00_NAME
                        from DVIRD 
                        inner join IL01 on DVIRD_ITEMID=IL01_ID 
                        left outer join DVIRH on DVIRD_LINK=DVIRH_ID
                        left outer join IL02D on DVIRD_ITEMID=IL02D_ItemID and IL02D_LINK=DVIRH_CODE
                        left outer join IL00 on IL02D_GROUP= IL00_CODE
                        where DVIRD_LINK in (" + _DVIRH_ID + ") and IL01_CHECKBOX=1 and DVIRD_ITEMTYPE ='V'";
            // Checkbox items of type V; the group name comes from IL02D for the header's
            // DVIRH_CODE and is '' when there is none. The trailer table below uses the same query
            // with type T.
            this.dbCompany.GetTableIntoDataSet(this.ReportDataSet, "Detail_Vehicle", strSQL);

            //For Trailer Inspect List
            strSQL = @" Select distinct DVIRD_LINK,IL01_DESC as desc_t,DVIRD_CHECK as inspected_t, isnull(IL00_NAME,'') as IL00_NAME
                        from DVIRD 
                        inner join IL01 on DVIRD_ITEMID=IL01_ID 
                        left outer join DVIRH on DVIRD_LINK=DVIRH_ID
                        left outer join IL02D on DVIRD_ITEMID=IL02D_ItemID and IL02D_LINK=DVIRH_CODE
                        left outer join IL00 on IL02D_GROUP= IL00_CODE
                        where DVIRD_LINK in (" + _DVIRH_ID + ") and IL01_CHECKBOX=1 and DVIRD_ITEMTYPE ='T'";
            this.dbCompany.GetTableIntoDataSet(this.ReportDataSet, "Detail_Trailer", strSQL);


            // IsDelete is computed only when the third character of sCompanyType is "1" (the
            // string needs at least three characters or Substring throws); it is then true when
            // the detail has no matching backlog row, and in every other case it is false.
            strSQL = @" Select DVIRH_ID,IL01_DESC as ItemDesc,RO01_NUMBER as RONum,"
                       + (MelveZo.User.sCompanyType.Substring(2,1)=="1" ? @" case when BL01_ID is null then cast(1 as bit) else cast(0 as bit) end" : @" cast(0 as bit)")
                       + @" as IsDelete, 
                        case when BL01_REJDTE is null then cast(0 as bit) else cast(1 as bit) end  as IsRejected,case when BL01_REJDTE is null then M2.Mechanic else BL01_REJUSER end as [User] ,
                        case when BL01_REJDTE is null then isnull(RO01_EDTE, RO01_SDTE) else BL01_REJDTE end as [Date], BL01_REJNOTE as NOTE,DVIRD_NOTE as DriverNote
                        from DVIRH
                        inner join DVIRD on DVIRH_ID=DVIRD_LINK and (DVIRD_BACKLOGID is not null or (DVIRD_NOTE is not null and cast(DVIRD_NOTE as varchar) <>''))
                        left outer join BL01 on DVIRD_BACKLOGID=BL01_ID
                        left outer join IL01 on IL01_ID= DVIRD_ITEMID 
                        left outer join RO01 on RO01_ID=BL01_ROTO
						left outer join
						(
							Select M1.RO04_ROID,Left(M1.Mechanic,Len(M1.Mechanic)-1) As Mechanic
							From
							(
								Select distinct ST2.RO04_ROID, 
									(
										Select ST1.Mechanic + ',' AS [text()]
										From (Select RO04_ROID, RM04_FNAM+' '+RM04_LNAM as Mechanic from RO04 inner join RM04 on RM04_NUMB= RO04_MECH) ST1
										Where ST1.RO04_ROID = ST2.RO04_ROID
										ORDER BY ST1.RO04_ROID
										For XML PATH ('')
									) [Mechanic]
								From (	Select RO04_ROID, RM04_FNAM+' '+RM04_LNAM as Mechanic from RO04	inner join RM04 on RM04_NUMB= RO04_MECH) ST2
							)M1	
						)M2 on RO04_ROID=RO01_ID
                        where DVIRD_LINK in (" + _DVIRH_ID + ") ";

            // Adds table RO: details with a backlog link or a non-blank driver note. If not
            // rejected, User is the repair order's mechanics joined by commas (FOR XML PATH builds
            // "A B,C D," and Left drops the last comma) and Date is the end date, else the start
            // date; if rejected, the rejecting user and date are used.
            this.dbCompany.GetTableIntoDataSet(this.ReportDataSet, "RO", strSQL);

            // setup field: company, user
            this.SetDiscreteParameterValue("company", User.strLoggedInCompanyName);
            this.SetDiscreteParameterValue("user", User.strUserId);

            // Returns true once all five tables and both parameters are set.
            return true;
        }
    }
}
