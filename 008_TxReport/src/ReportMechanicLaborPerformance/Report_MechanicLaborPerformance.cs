/*
 * Builds the data for a Crystal report of each mechanic's actual labor hours against the job
 * type's standard hours on repair orders in a date range. The constructor picks the report class,
 * typed dataset and .rpt file, then stores the filters. CustomizeReport sets the header
 * parameters, assembles one SQL query from those filters, and replaces ReportDataSet with its
 * result. Each filter string is placed inside an IN (...) clause, and an empty string drops that
 * filter. The filter strings must not be null, since each one's Length is read.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using TxReport.ReportBase;
using TxObjects;
using MelveZo;

namespace TxReport.ReportMechanicLaborPerformance
{
	public class Report_MechanicLaborPerformance : TxReport.ReportBase.TxReport 
	{
		DateTime _startDate;
		DateTime _endDate;
		string _mechs;
		string _jobTypes;
		string _sites;
		string _assets;
        bool _istruck;
		int _grpType;
		bool _isDetail;

        /// <summary>
        /// The filters are kept as given and are only read when CustomizeReport runs.
        /// </summary>
        public Report_MechanicLaborPerformance(string mechanics, string jobTypes, string sites, string assets, bool istruck, DateTime startDate, DateTime endDate, int groupType, bool isDetail)
        {
            CrystalReport = new CrystalReport_MechanicLaborPerformance();
            ReportDataSet = new DataSet_MechanicLaborPerformance();
            ReportFileName = @"CrystalReport_MechanicLaborPerformance.rpt";
            bDefaultReport = CustReport.bdefault_ReportMechanicLaborPerformance;

			TopMargin = 500;
			_startDate = startDate;
			_endDate = endDate;
			_mechs = mechanics;
			_jobTypes = jobTypes;
			_sites = sites;
			_assets = assets;
            _istruck = istruck;
			_grpType = groupType;
			_isDetail = isDetail;
        }

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("CompanyName",new TxObjects.TxCompany(true).Name); 
			SetDiscreteParameterValue("LoginUser",MelveZo.User.strUserId); 
			// The dates are shown in the current culture's short format, unlike the fixed yyyyMMdd
			// text used in the query.
			SetDiscreteParameterValue("DateRange", _startDate.ToShortDateString() + " - " + _endDate.ToShortDateString()); 
			SetDiscreteParameterValue("GroupType", _grpType);
			SetDiscreteParameterValue("Detail", _isDetail);
			
			string sqlstr = "";
            // The truck query joins TR01 on RO01_TRUK and labels the asset as number-description.
            // The other query joins CI01 on RO01_CONT and labels it unit - type.
            if (_istruck == true)
            {
                // In the subquery, actualtime sums the start-to-end minutes per labor line and
                // code, then divides by 60.00. For example, 90 and 45 minutes give 135/60 = 2.25
                // hours. The job-type filter is applied there, before grouping.
                sqlstr = @"select RM04_FNAM+' ' +RM04_LNAM as MechName, CD37_DESC as JobType,RO01_NUMBER as RO,RO01_SDTE, cast(TR01_NUMB as varchar)+'-'+TR01_DESC as Asset, actualtime as ActualHour, CD37_STANDARDTIME as StandardHour
                        from RO01
                        inner join RO04 on RO04_ROID=RO01_ID
                        inner join RM04 on RO04_MECH= RM04_NUMB
                        inner join (Select RO06_LABORID, RO06_LCODE, cast(sum(DATEDIFF(minute, RO06_STIM, RO06_ETIM))/60.00 as decimal(18,2)) as actualtime from RO06 " + (_jobTypes.Length > 0 ? "where RO06_LCODE in (" + _jobTypes + ")" : "") + @" group by RO06_LABORID, RO06_LCODE) RO06 on RO06_LABORID=RO04_ID
                        inner join CD37 on RO06_LCODE=CD37_CODE
                        inner join TR01 on TR01_NUMB=RO01_TRUK
                        where " + (_assets.Length > 0 ? "RO01_TRUK in (" + _assets + ") and " : "") + @"RO01_SDTE>='" + _startDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "' and RO01_SDTE<'" + _endDate.AddDays(1).ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"' 
							and ro01_vdate is null 
							" + (_sites.Length > 0 ? "and RO01_REPSITE in (" + _sites + ")" : "") + @"
	                        " + (_mechs.Length > 0 ? "and RO04_MECH in (" + _mechs + ")" : "");
            }
            else
            {
                // The lower bound is the start date. The upper bound is the end date plus one day,
                // compared with <, so an end on day N includes all of day N. Rows with ro01_vdate
                // set are excluded.
                sqlstr = @"select RM04_FNAM+' ' +RM04_LNAM as MechName, CD37_DESC as JobType,RO01_NUMBER as RO, RO01_SDTE,ci01_unit + ' - ' + ci01_type as Asset, actualtime as ActualHour, CD37_STANDARDTIME as StandardHour 
                        from RO01
                        inner join RO04 on RO04_ROID=RO01_ID
                        inner join RM04 on RO04_MECH= RM04_NUMB
                        inner join (Select RO06_LABORID, RO06_LCODE, cast(sum(DATEDIFF(minute, RO06_STIM, RO06_ETIM))/60.00 as decimal(18,2)) as actualtime from RO06 " + (_jobTypes.Length > 0 ? "where RO06_LCODE in (" + _jobTypes + ")" : "") + @"group by RO06_LABORID, RO06_LCODE) RO06 on RO06_LABORID=RO04_ID
                        inner join CD37 on RO06_LCODE=CD37_CODE
                        inner join CI01 on RO01_CONT=CI01_UNIT
                        where " + (_assets.Length > 0 ? "RO01_CONT in (" + _assets + ") and" : "") + @" RO01_SDTE>='" + _startDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "' and RO01_SDTE<'" + _endDate.AddDays(1).ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"' 
							and ro01_vdate is null 
							" + (_sites.Length > 0 ? "and RO01_REPSITE in (" + _sites + ")" : "") + @"
	                        " + (_mechs.Length > 0 ? "and RO04_MECH in (" + _mechs + ")" : "");
            }
			
			// The result table is named "Mech", and the method returns true in every case.
			System.Data.DataSet dsJobtype = dbCompany.GetDataSet(sqlstr,"Mech"); 
			ReportDataSet = dsJobtype;		

			return true;
		}
	}
}
