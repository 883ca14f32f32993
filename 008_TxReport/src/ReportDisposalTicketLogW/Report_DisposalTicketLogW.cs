/*
 * Builds a landscape Crystal report listing the disposal tickets recorded under one log number.
 * The constructor sets the template, margin and orientation and stores the log number.
 * CustomizeReport then uses that number for the header parameters and the query filter, and swaps
 * the query result in as the report data.
 */
using System;
using System.Data;

using TxReport.ReportBase;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using MelveZo;

namespace TxReport.ReportDisposalTicketLogW
{
    public class Report_DisposalTicketLogW : ReportBase.TxReport
    {
		private int		_logNum;

		#region Constructors

		public Report_DisposalTicketLogW( int logNum)
        {
			this.CrystalReport	= new CrystalReport_DisposalTicketLogW();
			ReportDataSet		= new DataSet_DisposalTicketLogW();

			this.ReportFileName = "CrystalReport_DisposalLogW.rpt";

			this.bDefaultReport			= CustReport.bDefault_ReportTicketDisposalLogW;

			this.TopMargin				= 500;

			_logNum = logNum;
            this.ReportOrientation      = TxReportOrientation.Landscape;
        }

		#endregion

		public override bool CustomizeReport()
        {
            // Stamps the header with the current user, today's date and the current time.
            string userIdField		= MelveZo.User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
			string logNum = "LOG Number: " + this._logNum.ToString();

			this.SetDiscreteParameterValue("companyName",	MelveZo.User.strLoggedInCompanyName);
			this.SetDiscreteParameterValue("userIdField",	userIdField);
	        this.SetDiscreteParameterValue("logNum",		logNum);
			
			DataSet dataSetList = new DataSet();

			// DQTY is net weight in the ticket's direction: inbound with 1200.5 in and 200 out
			// gives "1000.50", because str pads to 19 characters with two decimals and ltrim
			// strips the padding. BQTY uses the confirmed quantity only when the customer's
			// site-less cp01 row has confirm 1 and that quantity exists. Tickets '~' and program 1
			// are excluded.
			string strQuery = @"

			select [FACILITY], [TICKET], [DATE], [MATERIAL], [DQTY], [DUOM], [CUST], [CUSTOMER], [BQTY], [BUOM], [BAMNT], [PGM] from
			(
				select displogw_dste as [FACILITY], displogw_ticknum as [TICKET], lf05h_dtei as [DATE], lm04_desc as [MATERIAL],
				case when lf05h_inbound = 1 then ltrim( str( lf05d_weii - lf05d_weio, 19, 2 ) ) else ltrim( str( lf05d_weio - lf05d_weii, 19, 2 ) ) end as [DQTY], 
				lf05h_suom as [DUOM], lf05h_cust as [CUST], cm03_name as [CUSTOMER], 
                case when isnull(cp01_confirm,0)=1 and lf05d_cqty is not null then lf05d_cqty else lf05d_bqty end as [BQTY], 
                lf05d_buom as [BUOM], lf05d_tot + lf05d_tax as [BAMNT], displogw_pgm as [PGM]
				from displogw
				inner join lf05h on displogw_dste = lf05h_fcty and displogw_ticknum = lf05h_numb
				inner join lf05d on lf05h_id = lf05d_link
				inner join cm03 on lf05h_cust = cm03_cust
                left outer join cp01 on cp01_cust = cm03_cust and cp01_site is null 
				inner join lm04 on lf05d_matl = lm04_code
				where displogw_lognum = " + this._logNum.ToString() + @" and displogw_ticknum != '~' and displogw_pgm <> 1

			) DISPLOGW

			order by [FACILITY], [TICKET]";

            dataSetList = dbCompany.GetDataSet(strQuery, "DISPLOGW");
			// Replaces the empty dataset created in the constructor.
			ReportDataSet = dataSetList;

			return true;
        }
    }
}
