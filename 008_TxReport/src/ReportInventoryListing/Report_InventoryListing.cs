/*
 * Builds the inventory listing report. The constructor chooses the Crystal report, its dataset and
 * its layout, and it stores the filter choices. CustomizeReport reads those stored choices, passes
 * them to the report as parameters, and runs a query that totals stock movements per part and
 * location up to the as-of date. It then replaces the report's dataset with the query result. The
 * WHERE clause is put together from the part type, location, active and zero-quantity filters.
 */
using System;
using System.Linq;
using TxReport.ReportBase;
using System.Data;
using System.Data.SqlClient;
using TxObjects;
using MelveZo;

namespace TxReport.ReportInventoryListing
{
    public class Report_InventoryListing : TxReport.ReportBase.TxReport
    {
        // This is for Inventory Listing 
        #region Member Variables

        private string _PartType;
        private string _Location;
        private string _PartTypeDesc;
        private string _LocationDesc;
        private bool _bIncludeInactive;
        /// <summary>
        /// Only the date part of this value is used in the query, so any time of day is ignored.
        /// </summary>
        private DateTime _dtAsOfDate;
        private bool _bisNumeric;
        private string _groupby;
        /// <summary>
        /// When false, rows whose summed quantity is 0 are left out of the listing.
        /// </summary>
        private bool _ShowZeroQTY;


        #endregion

        #region Constructors

        /// <summary>
        /// The description arguments are used only as heading text, while PartType and Location are
        /// the codes that filter the query; "All" turns a filter off.
        /// </summary>
        public Report_InventoryListing(string PartType, string PartTypeDesc, string Location, string LocationDesc,
            bool bIncludeInactive, DateTime dtAsOfDate, bool isNumeric, string GroupBy, bool ShowZeroQTY)
        {
            CrystalReport = new CrystalReport_InventoryListing();
            ReportDataSet = new DataSet_InventoryListing();
            ReportFileName = "CrystalReport_InventoryListing.rpt";

            bDefaultReport = CustReport.bdefault_ReportInventoryListing;
            ReportOrientation = TxReportOrientation.Landscape;
            TopMargin = 500;

            _PartType = PartType;
            _Location = Location;
            _PartTypeDesc = PartTypeDesc;
            _LocationDesc = LocationDesc;
            _dtAsOfDate = dtAsOfDate;
            _bIncludeInactive = bIncludeInactive;
            _bisNumeric = isNumeric;
            _groupby = GroupBy;
            this._ShowZeroQTY = ShowZeroQTY;
        }

        #endregion

        #region Public Methods

        public override bool CustomizeReport()
        {
            //Set parameter fields       
            SetDiscreteParameterValue("AsOfDate", _dtAsOfDate);

            SetDiscreteParameterValue("Company", new TxCompany(true).Name);
            SetDiscreteParameterValue("User", MelveZo.User.strUserId + " " + System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString());
            SetDiscreteParameterValue("Numeric", _bisNumeric);
            SetDiscreteParameterValue("GroupBy", _groupby);
            // Line breaks are removed from the description before the label is put in front of it.
            SetDiscreteParameterValue("LOC", "Location:" + _LocationDesc.Replace(Environment.NewLine, ""));
            SetDiscreteParameterValue("PartType", "Part Type:" + _PartTypeDesc.Replace(Environment.NewLine, ""));

            SetDiscreteParameterValue("IncludeInactive", _bIncludeInactive);
            // Sends heading text rather than the flag itself; for example, false gives "Not
            // include 0 quantity parts".
            SetDiscreteParameterValue("IncludeZeroQTY", (_ShowZeroQTY ? "Include" : "Not include") + " 0 quantity parts");


            //Database pull and subsequent replacement of datasource
            string sqlinit = @" Select PT01_NUMBER, PT01_DESC as PT01_NAME,PT01_MIN,PT01_MAX,PT01_OQTY,dbo.FN_AVGCOST(@asOf,pt01_number) as PT01_AVGCOST,isnull(CD38.CD38_DESC,' No Part Location ') as PT01_LOC,
	                            A.PT03_QOH as PT01_QOH,PT01_ACTIVE, isnull(CD46_DESC,' No Part Type ') as PartType,PT01_TYPE,PT03_LOC  
                            from PT01 
                            left join (	SELECT PT03_PARTID, PT03_LOC, isnull(sum(isnull(PT03_QTY,0.00)),0.00) as PT03_QOH
			                            FROM PT03  
			                            WHERE ((PT03_TYPE = 'A' and PT03_LOC is not null) OR PT03_TYPE='R') and  PT03_DATE <@dayAfter 
			                            group by PT03_PARTID, PT03_LOC
		                               ) A on A.PT03_PARTID=PT01.PT01_NUMBER
                            left join CD38 on A.PT03_LOC=CD38.CD38_CODE
                            left join CD46 on PT01_TYPE= CD46_CODE ";


            SqlCommand cmd = new SqlCommand();
            string sqlwhere = "";
            if (_PartType != "All")
            {
                sqlwhere += "PT01_TYPE in (" + _AddListParameters(cmd, "@type", _PartType) + ")";
                // A selection that contains "***" also admits parts with a null or empty type. The
                // parentheses keep that "or" from swallowing the "and" conditions added later.
                if (_PartType.Contains("***"))
                {
                    sqlwhere = "(" + sqlwhere + " or PT01_TYPE is null or PT01_TYPE='')";
                }
            }
            if (_Location != "All")
            {
                // The location test either starts the clause or is joined with "and". With "***",
                // a null A.PT03_LOC is kept, which matches parts that have no summed movement rows
                // from the left join.
                if (sqlwhere == "")
                {
                    sqlwhere += "A.PT03_LOC in (" + _AddListParameters(cmd, "@loc", _Location) + ")";
                    if (_Location.Contains("***"))
                    {
                        sqlwhere = "(" + sqlwhere + " or A.PT03_LOC is null)";
                    }
                }
                else
                {
                    if (_Location.Contains("***"))
                    {

                        sqlwhere += " and (A.PT03_LOC in (" + _AddListParameters(cmd, "@loc", _Location) + ") or A.PT03_LOC is null)";
                    }
                    else
                        sqlwhere += " and A.PT03_LOC in (" + _AddListParameters(cmd, "@loc", _Location) + ")";
                }
            }

            // The " where " keyword is added once, before the active and quantity checks. Those
            // checks test for an empty string to decide between "where" and "and".
            if (sqlwhere != "")
                sqlwhere = " where " + sqlwhere;

            if (!_bIncludeInactive)
            {
                if (sqlwhere == "")
                    sqlwhere = " where PT01_ACTIVE=1";
                else
                    sqlwhere += " and PT01_ACTIVE=1";
            }
            if (!_ShowZeroQTY)
            {
                if (sqlwhere == "")
                {
                    // A part with no movement rows has a null A.PT03_QOH, and null <> 0 is not
                    // true in SQL, so such parts are dropped as well.
                    sqlwhere += " where A.PT03_QOH<>0 ";
                }
                else
                {
                    sqlwhere += " and A.PT03_QOH<>0 ";
                }
            }
            sqlinit += sqlwhere;

            cmd.CommandText = sqlinit;
            cmd.Parameters.AddWithValue("@asOf", _dtAsOfDate.Date);
            // Using the following midnight with "<" counts every movement dated on the as-of day.
            // For example, an as-of of 3 PM still cuts off at the midnight that ends that day.
            cmd.Parameters.AddWithValue("@dayAfter", _dtAsOfDate.Date.AddDays(1));
            DataSet dsdb = _GetDataSet(cmd, "PT01");
            // The queried table, named PT01, replaces the empty dataset set up in the constructor.
            ReportDataSet = dsdb;
            return true;
        }

        #endregion
    }
}
