/*
 * Builds the backlogged-items Crystal report from filter options held in fields. The first
 * constructor takes the general filters, and the second targets one vehicle's items for one DVIR
 * header. CustomizeReport reads those fields, sets the report parameters, then builds a T-SQL
 * batch with three parts: a setup part that splits the asset list into a temp table, a select over
 * BL01 backlog rows with joins to repair-order, asset and code tables, and a part that drops the
 * temp table. It runs that batch through CommonUtility.UnionQuery for the chosen companies and
 * replaces ReportDataSet with the result.
 */
using System;
using System.Data;
using System.Linq;
using TxReport.ReportBase;
using MelveZo;

namespace TxReport.ReportBackloggedItems
{
    public class Report_BackloggedItems : ReportBase.TxReport
    {
        /// <summary>
        /// _vehicle chooses truck columns (BL01_TRUK, TR01) over container columns (BL01_CONT,
        /// CI01), _all skips the asset-list join, _bnodate drops the date filter and blanks the
        /// DateRange parameter, and _includeCompleted keeps completed items.
        /// </summary>
        bool _vehicle, _all,_bnodate,_includeCompleted;
        /// <summary>
        /// Zero, the default in the first constructor, means no DVIR restriction; only the vehicle
        /// branch reads it.
        /// </summary>
        int _dvirhid;
        /// <summary>
        /// _asset must be a comma-terminated list such as "12,15,", because the SQL splitter cuts
        /// each value at the next comma; an empty _assetType means no type filter.
        /// </summary>
        string _asset, _assetType;
        DateTime _dtStart, _dtEnd;
        string[] _companies;

        public Report_BackloggedItems(
            bool vehicle,
            string asset, 
            DateTime dtStartDate, 
            DateTime dtEndDate, 
            bool bnodate,
            bool ball, 
            string assetType, 
            bool includeCompleted,
            string[] companies
            ) 
        {
            CrystalReport = new CrystalReport_BackloggedItems();

            ReportDataSet = new DataSet_BackloggedItems();
            ReportFileName = "CrystalReport_BackloggedItems.rpt";
            bDefaultReport = CustReport.bDefault_ReportBackloggedItems;
            TopMargin = 500;

            _companies = companies;
            _asset = asset;
            _vehicle = vehicle;
            _dtStart = dtStartDate;
            _dtEnd = dtEndDate;
            _all = ball;
            _assetType = assetType;
            _includeCompleted = includeCompleted;
            _bnodate = bnodate;
        }

        /// <summary>
        /// Targets one vehicle's backlog items linked to one DVIR header, including completed ones.
        /// </summary>
        public Report_BackloggedItems(int DVIRHID, int VehicleID)
        {
            CrystalReport = new CrystalReport_BackloggedItems();

            ReportDataSet = new DataSet_BackloggedItems();
            ReportFileName = "CrystalReport_BackloggedItems.rpt";
            bDefaultReport = CustReport.bDefault_ReportBackloggedItems;
            TopMargin = 500;

            _companies = new string[] {};
            // The trailing comma is what lets the SQL splitter read this single ID.
            _asset = VehicleID.ToString() + ",";
            _vehicle = true;
            // _bnodate is left false, so the query still filters on dates, but 1900 to 2079 spans
            // a range wide enough not to exclude items.
            _dtStart = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            _dtEnd = new DateTime(2079, 1, 1, 0, 0, 0, 0);
            _all = false;
            _assetType = "";
            _includeCompleted = true;
            _dvirhid = DVIRHID;
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside a T-SQL string literal, e.g. O'Neil
        /// becomes O''Neil; null passes through, and C# concatenates it as empty text.
        /// </summary>
        private static string SqlEscape(string value)
        {
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Every path returns true after ReportDataSet has been replaced by the query result.
        /// </summary>
        public override bool CustomizeReport() 
        {
            //FIELDS
            SetDiscreteParameterValue("Companies", String.Join(", ", _companies));
            SetDiscreteParameterValue("User", User.strUserId + " " + DateTime.Now.ToString("MM/dd/yyyy h:mm tt"));
            SetDiscreteParameterValue("Company", User.strLoggedInCompanyName);
            SetDiscreteParameterValue("VehicleList", _vehicle);

            if(_bnodate)
                SetDiscreteParameterValue("DateRange", "");
            else
                SetDiscreteParameterValue("DateRange", _dtStart.ToShortDateString() + " to " + _dtEnd.ToShortDateString());
            //QUERY

            string condition = "", unionBYComSel = "", sClean ="";
            DataSet DataSet1;
            if (_vehicle)
            {
                // Splitter trace for '12,15,': charindex(',', @asset, 2) is 3, so '12' is inserted
                // and @asset becomes '15,'; the next pass inserts '15' and leaves '' to end the
                // loop. Here #asset.asset is int, so the values are converted to int.
                condition = @"DECLARE @asset varchar(8000) 
                    DECLARE @ind int        
                    CREATE TABLE #asset (asset int, PRIMARY KEY(asset))
                    SET @ind = 1    
                    SET @asset = '" + SqlEscape(_asset) + @"'

                    while (len(@asset) > 0)    
                    begin    
	                    insert into #asset(asset) values (substring(@asset, @ind, charindex(',', @asset, @ind + 1) - @ind))    
	                    set @asset = substring(@asset, charindex(',', @asset) + 1, len(@asset) - charindex(',', @asset))    
                    end ";

                // @TRUXDB and @COMPANYCODE are not declared in this batch; they stay in the text
                // handed to CommonUtility.UnionQuery.
                unionBYComSel =
                    @"SELECT 
	                        BL01.*, 
	                        RO01_NUMBER, 
	                        CD43_DESC, 
	                        TR01_DESC AS [DESC], 
	                        TR01_TYPE AS [TYPE], 
	                        CD13_DESC AS [TYPEDESC],
                            @COMPANYCODE as SY03_CODE
                        FROM 
                        (
	                        SELECT 
		                        * 
	                        FROM 
		                        @TRUXDB.dbo.BL01 
	                        WHERE 
		                        BL01_TRUK IS NOT NULL ";

                if(!_bnodate)
                    unionBYComSel += @" AND BL01_DATE BETWEEN '" + _dtStart.ToShortDateString() + @"' AND '" + _dtEnd.ToShortDateString() + @"' ";

                if (!_includeCompleted)
                    unionBYComSel += @" AND ISNULL(BL01_COMPLETE,0) = 0 ";

                // Keeps only backlog items that DVIRD rows list for this DVIR header; DVIRD has no
                // @TRUXDB prefix.
                if (_dvirhid != 0)
                    unionBYComSel += @" AND BL01_ID in (select distinct  DVIRD_BACKLOGID from DVIRD where DVIRD_LINK=" + _dvirhid.ToString() + ") ";

                unionBYComSel += @")BL01 ";

                // When _all is set the #asset table is still built and dropped, but it does not
                // filter rows.
                if (!_all)
                    unionBYComSel += @" INNER JOIN #asset ON asset = BL01_TRUK ";

                unionBYComSel += @" LEFT OUTER JOIN @TRUXDB.dbo.RO01 ON RO01_ID = BL01_ROTO ";

                // A LEFT JOIN keeps backlog rows that have no matching asset record, while a type
                // filter switches to an INNER JOIN, which drops rows whose asset is missing or of
                // another type.
                if(_assetType == "")
                    unionBYComSel += @" LEFT OUTER JOIN @TRUXDB.dbo.TR01 ON TR01_NUMB = BL01_TRUK ";
                else
                    unionBYComSel += @" INNER JOIN @TRUXDB.dbo.TR01 ON TR01_NUMB = BL01_TRUK AND TR01_TYPE = '" + SqlEscape(_assetType) + @"' ";


                unionBYComSel +=
                    @" LEFT OUTER JOIN @TRUXDB.dbo.CD43 ON CD43_CODE = BL01_SVTY
                    LEFT OUTER JOIN @TRUXDB.dbo.CD13 ON TR01_TYPE = CD13_CODE ";
                sClean = " DROP TABLE #asset ";


                // The setup, per-company select, cleanup and company list all go to UnionQuery
                // together, so the temp table exists for the select and is dropped afterwards.
                unionBYComSel = CommonUtility.UnionQuery(condition, unionBYComSel, sClean, _companies, true);
                DataSet1 = dbCompany.GetDataSet(unionBYComSel,"BL01");
                ReportDataSet = DataSet1;
            }
            else
            {
                // Container IDs are kept as varchar(12), not int, and are split by the same
                // comma-terminated loop as the vehicle branch.
                condition = @"DECLARE @asset varchar(8000) 
                    DECLARE @ind int        

                    CREATE TABLE #asset (asset varchar(12), PRIMARY KEY(asset))
                    SET @ind = 1    
                    SET @asset = '" + SqlEscape(_asset) + @"'

                    while (len(@asset) > 0)    
                    begin    
	                    insert into #asset(asset) values (substring(@asset, @ind, charindex(',', @asset, @ind + 1) - @ind))    
	                    set @asset = substring(@asset, charindex(',', @asset) + 1, len(@asset) - charindex(',', @asset))    
                    end ";

                // DESC combines the container size and colour, and the cast lets the numeric size
                // join the text.
                unionBYComSel =
                    @"SELECT 
	                    BL01.*, 
	                    RO01_NUMBER, 
	                    CD43_DESC, 
	                    cast(CI01_SIZE as varchar(18)) + ' ' + CI01_COLR AS [DESC], 
	                    CI01_TYPE AS [TYPE], 
	                    CD16_DESC AS [TYPEDESC],
                        @COMPANYCODE as SY03_CODE
                    FROM 
                    (
	                    SELECT 
		                    * 
	                    FROM 
		                    @TRUXDB.dbo.BL01 
	                    WHERE 
		                    BL01_CONT IS NOT NULL ";

                if (!_bnodate)
                    unionBYComSel += @" AND BL01_DATE BETWEEN '" + _dtStart.ToShortDateString() + @"' AND '" + _dtEnd.ToShortDateString() + @"' ";


                // The container branch has no DVIR filter, so _dvirhid is ignored here.
                if (!_includeCompleted)
                    unionBYComSel += @" AND ISNULL(BL01_COMPLETE,0) = 0 ";

                unionBYComSel += @")BL01 ";

                if (!_all)
                    unionBYComSel += @"INNER JOIN #asset ON asset = BL01_CONT ";

                unionBYComSel += @"LEFT OUTER JOIN @TRUXDB.dbo.RO01 ON RO01_ID = BL01_ROTO ";

                if (_assetType == "")
                    unionBYComSel += @"LEFT OUTER JOIN @TRUXDB.dbo.CI01 ON CI01_UNIT = BL01_CONT ";
                else
                    unionBYComSel += @"INNER JOIN @TRUXDB.dbo.CI01 ON CI01_UNIT = BL01_CONT AND CI01_TYPE = '" + SqlEscape(_assetType) + @"' ";

                unionBYComSel +=
                    @"LEFT OUTER JOIN @TRUXDB.dbo.CD43 ON CD43_CODE = BL01_SVTY 
                    LEFT OUTER JOIN @TRUXDB.dbo.CD16 ON CI01_TYPE = CD16_CODE";
                sClean = " DROP TABLE #asset";

                unionBYComSel = CommonUtility.UnionQuery(condition, unionBYComSel, sClean, _companies, true);
                // The result table is named BL01 in both branches.
                DataSet1 = dbCompany.GetDataSet(unionBYComSel, "BL01");
                ReportDataSet = DataSet1;
            }
            return true;
        }
    }
}
