/*
 * Builds the data and header parameters for a landscape contract-rate report. The constructor
 * stores the contract id and three flags and sets up the report object and file name.
 * CustomizeReport then assembles one SQL string in a fixed order: base joins, an optional
 * current-rate join, a where clause, then the sort. It loads the result into ReportDataSet as the
 * "ContractList" table.
 */
using System;
using TxReport.ReportBase;
namespace TxReport.ReportGateRateListing
{
    public class Report_GateRateListing : TxReport.ReportBase.TxReport
    {
        private int iGateId;
        private bool bHistory;
        private bool bExpired;
        private bool bPageBreak;

        /// <summary>
        /// A GateId of -1 selects every contract whose lf10h_cust is null; any other value selects
        /// only the contract with that lf10h_id.
        /// </summary>
        public Report_GateRateListing(int GateId, bool includeHistory, bool includeExpired, bool includePageBreak)
            : base()
        {
            iGateId = GateId;
            bHistory = includeHistory;
            bExpired = includeExpired;
            bPageBreak = includePageBreak;
            // This placeholder dataset is replaced by the query result in CustomizeReport.
            ReportDataSet = new Dataset_GateRateListing();
            CrystalReport = new CrystalReport_GateRateListing();
            ReportFileName = "CrystalReport_GateRateListing.rpt";
            bDefaultReport = CustReport.bDefault_ReportGateRate;
            ReportOrientation = TxReportOrientation.Landscape;
        }

        public override bool CustomizeReport()
        {
            SetDiscreteParameterValue("User", MelveZo.User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
            SetDiscreteParameterValue("Company", MelveZo.User.strLoggedInCompanyName);

            // @Today is today's date with the time cut off, so date tests compare whole days. The
            // STUFF/FOR XML PATH subquery joins a header's lm01_name values into one string such
            // as ", A, B". STUFF then drops the first character, leaving " A, B".
            string strSelect = @"declare @Today as SmallDateTime
            set @Today = DATEADD(dd, DATEDIFF(dd, 0, GETDATE()), 0)

                       select distinct lf10h.*, lf10d.*, lf10t.*, lm04_desc, mt00_desc,

   STUFF((    SELECT ', ' + lm01_name AS [text()]
              FROM lf10f
              LEFT JOIN LM01 ON LM01_DSTE = LF10F_FCTY
              WHERE
              lf10f_cid = lf10h_id
                        FOR XML PATH('') 
                        ), 1, 1, '' )
                        
            AS LM01_NAME

from lf10h
            left outer join lf10d on lf10d_link = lf10h_id         
            left outer join lf10t on lf10d_id = lf10t_link
            left outer join lf10f on lf10f_cid = lf10h_id
			left outer join lm01 on lm01_dste = lf10f_fcty
            left outer join mt00 on mt00_code = lf10h_lmisc 	
            left outer join lm04 on lm04_code = lf10d_matl
            ";

            SetDiscreteParameterValue("PageBreak", bPageBreak);
            if (bHistory)
                SetDiscreteParameterValue("Rates", "Historical/Future Rates Included");
            else
            {
                SetDiscreteParameterValue("Rates", "Current Rates Only");
                // For each material, unit and header, the derived table keeps the latest effective
                // date that has started and is not yet ended. The inner join drops every other
                // detail row. Example: two open rates, effective two months ago and last week,
                // keep only last week's.
                strSelect = strSelect + @"inner join (select max(lf10d_effd) as lf10d_effd, lf10d_matl, lf10d_buom, lf10d_link from lf10d where (lf10d_effd <= @Today and isnull(lf10d_edte, @Today) >= @Today)
                            group by lf10d_matl, lf10d_buom, lf10d_link)xxx 
	                            on xxx.lf10d_matl = lf10d.lf10d_matl and xxx.lf10d_effd = lf10d.lf10d_effd 
                                and xxx.lf10d_buom = lf10d.lf10d_buom and xxx.lf10d_link = lf10d.lf10d_link";
            }

            // The where clause is appended after the optional join above, so the join must be
            // added first.
            if (iGateId != -1)
            {
                strSelect = strSelect + " where lf10h_id = " + iGateId;
                SetDiscreteParameterValue("Selected", "Specific Contract");
            }
            else
            {
                strSelect = strSelect + " where lf10h_cust is null ";
                SetDiscreteParameterValue("Selected", "All Gate Rate Contracts");
                // Expired contracts are filtered only when listing all contracts; a specific
                // contract is shown whatever its end date.
                if (!bExpired)
                    strSelect = strSelect + " and  ( lf10h_edte >= @Today  or lf10h_edte is null ) ";
            }
            // Within each contract, rows are sorted by material, newest effective date first, then
            // by lf10t_cap.
            strSelect = strSelect + "order by lf10h_id, lf10d.lf10d_matl, lf10d.lf10d_effd desc, lf10t_cap";
            ReportDataSet = dbCompany.GetDataSet(strSelect, "ContractList");
            return true;
        }
    }
}
