/*
 * Prepares the inventory count sheet. The constructor picks the Crystal layout, a typed dataset,
 * the file name, the default flag and the margin, and stores the location filter. CustomizeReport
 * then fills the header parameters, runs one SQL query for parts with their quantity on hand per
 * location, and puts the result in ReportDataSet. It relies on the fields set by the constructor.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;
using TxObjects;

namespace TxReport.ReportInventoryCountSheet
{
    public class Report_InventoryCountSheet : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// This is inserted verbatim inside SQL IN (...), so it must already be a comma-separated
        /// list of quoted codes such as '01','02'.
        /// </summary>
        private string _Location;
        private string _Location_DESC;
        private bool _bIncludeInactive;

        public Report_InventoryCountSheet(string Location, string Location_DESC, bool bIncludeInactive)
        {
            CrystalReport = new CrystalReport_InventoryCountSheet();
            ReportDataSet = new DataSet_InventoryCountSheet();
            ReportFileName = "CrystalReport_InventoryCountSheet.rpt";
            bDefaultReport = TxReport.ReportBase.CustReport.bdefault_ReportInventoryCountSheet;
            TopMargin = 500;
            this._Location = Location;
            this._Location_DESC = Location_DESC;
            this._bIncludeInactive = bIncludeInactive;
        }

        public override bool CustomizeReport()
        {
            SetDiscreteParameterValue("Company", new TxCompany(true).Name);
            SetDiscreteParameterValue("User", MelveZo.User.strUserId + " " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
            SetDiscreteParameterValue("Location", "Location: " + this._Location_DESC);

            string sARWhere = "";
            // ISNULL turns a null location into '***', so rows with no location match only when
            // the list contains '***'.
            sARWhere += " ISNULL(PT03_LOC, '***') in (" + this._Location + ") ";

            // DISTINCT collapses the many PT03 rows per part and location into one line. Derived
            // table A sums PT03_QTY up to 11:59 PM today. For example, rows of 5 and -2 give 3,
            // and no rows give 0. A missing CD38 match gets the fallback label.
            string strFORSales = @" Select distinct  PT01_NUMBER, PT01_DESC as PT01_NAME,PT01_ACTIVE,
                            PT01_MIN,PT01_MAX,PT01_OQTY,dbo.fn_avgcost(GETDATE(),PT01_NUMBER) as pt01_avgcost,
                            isnull(A.PT03_QOH,0) as PT01_QOH, isnull(CD38_DESC,' - No Location Assigned - ') AS PT01_LOC
                            from PT01
                            inner join PT03 on PT01_NUMBER=PT03_PARTID and (PT03_TYPE = 'A' OR PT03_TYPE='R') and " + sARWhere + @" 
                            left join CD38 ON PT03_LOC = CD38_CODE
                            left join 
                            (
		                        SELECT PT03_LOC, PT03_PARTID,isnull(sum(isnull(PT03_QTY,0.00)),0.00) as PT03_QOH
		                        FROM PT03   
		                        WHERE  ((PT03_TYPE = 'A' and PT03_LOC is not null) OR PT03_TYPE='R') and " + sARWhere + @" 
                                and PT03_DATE <= cast(convert(nvarchar(100), getdate(),101) + ' 11:59 PM' as smalldatetime)  
                                group by PT03_PARTID, PT03_LOC
                            ) A on A.PT03_PARTID=PT01.PT01_NUMBER AND A.PT03_LOC = PT03.PT03_LOC ";

            string sWhere = "";
            // Inactive parts are filtered out unless the caller asked to include them.
            if (!this._bIncludeInactive)
            {
                sWhere += " WHERE PT01_ACTIVE=1 ";
            }

            // The descending sort puts active parts (1) before inactive ones (0), then sorts by
            // part number.
            strFORSales = strFORSales + sWhere + " order by PT01_ACTIVE desc,PT01_NUMBER ";

            DataSet ds = dbCompany.GetDataSet(strFORSales, "PT01");

            // The untyped result, with its table named PT01, replaces the typed dataset created in
            // the constructor.
            this.ReportDataSet = ds;  // IMPORTANT

            // No path returns false.
            return true;
        }

    }

}
