/*
 * Produces the market rate list report. The constructor stores a market id and two flags and sets
 * up the dataset, the Crystal report and its file, and CustomizeReport later reads those fields to
 * set the report parameters and build a SQL query. The query's result replaces the report's
 * dataset.
 */
using System;
using TxReport.ReportBase;

namespace TxReport.ReportMarketRateList
{

    public class Report_MarketRateList : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// A value of -1 selects all market rate contracts; any other value limits the report to
        /// that contract.
        /// </summary>
        private int iMarketId;
        private bool bHistory;
        private bool bPageBreak;

        public Report_MarketRateList(int MarketId, bool includeHistory, bool includePageBreak)
        {

            iMarketId = MarketId;
            bHistory = includeHistory;
            bPageBreak = includePageBreak;

            // instantiate the  data set for this report 
            ReportDataSet = new DataSet_MarketRateList();
            CrystalReport = new CrystalReport_MarketRateList();

            ReportFileName = "CrystalReport_MarketRateList.rpt";
            bDefaultReport = CustReport.bDefault_ReportMarketRate;
            ReportOrientation = TxReportOrientation.Portrait;

        }

        public override bool CustomizeReport()
        {

            SetDiscreteParameterValue("User", MelveZo.User.strUserId + " " + System.DateTime.Today.ToShortDateString() 
				+ " " + System.DateTime.Now.ToShortTimeString());
            SetDiscreteParameterValue("Company", MelveZo.User.strLoggedInCompanyName);
			
			string strSQL = @"SELECT MR01H.*, C.*, LM04_DESC 
	 FROM MR01D C ";

            SetDiscreteParameterValue("PageBreak", bPageBreak);

            if (bHistory == false)
            {

                SetDiscreteParameterValue("Rates", "Historical/Future Rates Included");

                // When history is excluded, this join keeps, for each link, material and unit of
                // measure, only the row with the latest effective date not after the database's
                // current date. For example, with rates dated in the past and one dated in the
                // future, only the latest past rate remains.
                strSQL += "	INNER JOIN ( "
	+ " SELECT MR01D_LINK, MR01D_MATL, MR01D_UOM, MAX( MR01D_EFFD ) AS MR01D_EFFD "
	+ " FROM MR01D                    ";

                if (iMarketId != -1)
                    strSQL += " WHERE ( MR01D_LINK =" + iMarketId + " AND " + " MR01D_EFFD <= GETDATE() ) ";
                else
                    strSQL += " WHERE ( MR01D_EFFD <= GETDATE() ) ";
                strSQL += ""
	+ " GROUP BY MR01D_LINK, MR01D_MATL, MR01D_UOM "
	+ " ) D "
	+ " ON ( C.MR01D_LINK = D.MR01D_LINK "
	+ "                   AND C.MR01D_MATL = D.MR01D_MATL AND C.MR01D_UOM = D.MR01D_UOM AND C.MR01D_EFFD = D.MR01D_EFFD ) ";

                SetDiscreteParameterValue("Rates", "Current Rates Only");
            }

            else
            {
                {
                    SetDiscreteParameterValue("Rates", "Historical and Future Rates Included");
                }

            }

            // The outer joins keep detail rows even when no header or material description row
            // matches.
            strSQL = strSQL + @" LEFT OUTER JOIN MR01H ON MR01H_ID = C.MR01D_LINK
LEFT OUTER JOIN LM04 ON LM04_CODE = C.MR01D_MATL ";
            if (iMarketId != -1)
            {
                // This filter applies to the outer query, so it also limits the rows when history
                // is included.
                strSQL = strSQL + "where MR01h_id =" + iMarketId;
                SetDiscreteParameterValue("Selected", "Specific Contract");
            }
            else
            {
                SetDiscreteParameterValue("Selected", "All Market Rate Contracts");
            }
            // The query result is stored under the table name "MR01".
            ReportDataSet = dbCompany.GetDataSet(strSQL, "MR01");

            return true;

        }
    }
}
