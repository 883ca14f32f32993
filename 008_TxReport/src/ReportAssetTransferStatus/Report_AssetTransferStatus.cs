using System;
using System.Data;
using System.Windows.Forms;
using MelveZo;
using TxReport.ReportBase;

using System.Data.SqlClient;

namespace TxReport.ReportAssetTransferStatus
{
    /// <summary>
    /// Builds the asset transfer status report for vehicles or for other units. It shows either
    /// open transfers now or transfers started within a date range.
    /// </summary>
    public class Report_AssetTransferStatus : TxReport.ReportBase.TxReport       //note the TxReports class is  located in "ReportBase.cs", and is limited to general report methods
    {
        private bool _isVehicle;
        private string _filter = "";
        private bool _isCurrent = true;
        private DateTime _dtStart = DateTime.MinValue;
        private DateTime _dtEnd = DateTime.MinValue;


        /// <summary>
        /// Current-state report. The dates stay MinValue and are never read, because _isCurrent is
        /// true.
        /// </summary>
        public Report_AssetTransferStatus(bool isVehicle, string filter)
        {
            //this must be used to set the CrystalReport and the ReportDataSet object to point to the correct classes and names
            this.CrystalReport = new CrystalReport_AssetTransferStatus();
            this.ReportDataSet = new DataSet_AssetTransferStatus();

            // this must used to set the filename of the report to be used
            this.ReportFileName = "CrystalReport_AssetTransferStatus.rpt";

            //customize report can be used to customize the report just be for it is run at the end of this method.
            this.bDefaultReport = CustReport.bDefault_ReportAssetTransferStatus;     //if true : TEMPLATE REPORT, else : Cust Report 1
            this.TopMargin = 500;

            _filter = filter;
            _isVehicle = isVehicle;
            _isCurrent = true;
        }

        /// <summary>
        /// Date-range report. Only the date parts of dtStart and dtEnd are used, and both ends are
        /// inclusive through SQL "between".
        /// </summary>
        public Report_AssetTransferStatus(bool isVehicle, string filter, DateTime dtStart, DateTime dtEnd) 
        {
            CrystalReport = new CrystalReport_AssetTransferStatus();
			ReportDataSet = new DataSet_AssetTransferStatus();
			
            // this must used to set the filename of the report to be used
            this.ReportFileName = "CrystalReport_AssetTransferStatus.rpt";

            //customize report can be used to customize the report just be for it is run at the end of this method.
            this.bDefaultReport = CustReport.bDefault_ReportAssetTransferStatus;     //if true : TEMPLATE REPORT, else : Cust Report 1
            this.TopMargin = 500;

            _filter = filter;
            _isVehicle = isVehicle;
            _isCurrent = false;
            _dtStart = dtStart;
            _dtEnd = dtEnd;
        }

        public override bool CustomizeReport()
        {
            // These names must match the parameters defined in the .rpt.
            SetDiscreteParameterValue("User", User.strUserId);
            SetDiscreteParameterValue("Company", User.strLoggedInCompanyName);
            SetDiscreteParameterValue("IsVehicle", _isVehicle);
            SetDiscreteParameterValue("IsCurrent", _isCurrent);

            string sql = "";
            if (!_isCurrent)
            {
                // The variables are declared first because _buildAT01 and the join condition refer
                // to @start and @end. The unseparated yyyyMMdd form is read the same way whatever
                // the server language or date format setting.
                sql = @"declare @start smalldatetime
declare @end smalldatetime
set @start = '" + _dtStart.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "' \r\nset @end = '" + _dtEnd.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "'\r\n";
            }

            if (_isVehicle)
            {
                // Left joins keep every vehicle, including those with no matching transfer row.
                // Those rows get 'No transfer history'.
                sql += @"
select ASSET_ID, cast(TR01_NUMB as varchar(20)) + ' - ' + TR01_DESC as ASSET_DESC, 
case when AT01_COMP is not null then AT01_COMP + ' - ' + ltrim(isnull(SY03_NAME, '!Company not found!')) else 'No transfer history' end as COMPANY, 
AT01_STARTDATE as START_DATE, AT01_ENDDATE as END_DATE
from TR01 
left outer join (" + _buildAT01(true) + @")AT on TR01_NUMB = AT01_VID";
                sql += @"
left outer join MELTEREN_DATA.dbo.SY03 on AT01_COMP = SY03_CODE";
                // The filter goes verbatim into the IN list, so it must already be a
                // comma-separated value list. An empty filter means all assets, and a null filter
                // throws here.
                if (_filter.Length > 0)
                    sql += @"
where TR01_NUMB in (" + _filter + ")";
                sql += @"
order by TR01_NUMB";
            }
            else
            {
                sql += @"
select ASSET_ID, CI01_UNIT + ' - ' + cast(CI01_SIZE as varchar(20)) + ' ' + CI01_UOM + ' - ' + CD16_DESC as ASSET_DESC, 
case when AT01_COMP is not null then AT01_COMP + ' - ' + ltrim(isnull(SY03_NAME, '!Company not found!')) else 'No transfer history' end as COMPANY, 
AT01_STARTDATE as START_DATE, AT01_ENDDATE as END_DATE 
from CI01
left outer join CD16 on CD16_CODE = CI01_TYPE 
left outer join (" + _buildAT01(false) + @")AT on CI01_UNIT = ASSET_ID";
                // The date condition is in the ON clause rather than WHERE, so units without a
                // matching transfer still appear.
                if (_isCurrent)
                    sql += @" and AT01_ENDDATE is null and AT01_STARTDATE <= GETDATE() ";
                else
                    sql += @" and AT01_STARTDATE between @start and @end ";

                sql += @"
left outer join MELTEREN_DATA.dbo.SY03 on AT01_COMP = SY03_CODE";
                if (_filter.Length > 0)
                    sql += @"
where CI01_UNIT in (" + _filter + ")";

                sql += @"
order by CI01_UNIT";
            }
			DataSet ds = new DataSet();
			dbCompany.GetTableIntoDataSet(ds, "AT01", sql);
			// This replaces the DataSet_AssetTransferStatus set in the constructor. The table is
			// named AT01.
			ReportDataSet = ds;

            return true;
        }

        /// <summary>
        /// Returns the transfer subquery. Test companies read AT01_Test instead of AT01. The
        /// vehicle form also returns the numeric AT01_VID, because the outer join matches on it.
        /// </summary>
        private string _buildAT01(bool bVehicle)
        {
            string sql = "";
            string where = "";
            if (_isCurrent)
                where = " where AT01_ENDDATE is null and AT01_STARTDATE <= GETDATE() ";
            else
                where = " where AT01_STARTDATE between @start and @end ";
            if (bVehicle)
            {
				if (!User.IsTestCompany)
					sql = @"select AT01_VID, cast(AT01_VID as varchar) as ASSET_ID, AT01_COMP, AT01_STARTDATE, AT01_ENDDATE 
					from MELTEREN_DATA.dbo.AT01
					" + where;
				else
					sql = @"
					select AT01_VID, cast(AT01_VID as varchar) as ASSET_ID, AT01_COMP, AT01_STARTDATE, AT01_ENDDATE 
					from MELTEREN_DATA.dbo.AT01_Test
					" + where;
            }
            else
            {
				if (!User.IsTestCompany)
				sql = @"select AT01_CID as ASSET_ID, AT01_COMP, AT01_STARTDATE, AT01_ENDDATE
				from MELTEREN_DATA.dbo.AT01
				" + where;
				else
					sql = @"select AT01_CID as ASSET_ID, AT01_COMP, AT01_STARTDATE, AT01_ENDDATE
				from MELTEREN_DATA.dbo.AT01_Test
				" + where;
            }
            return sql;
        }
    }
}
