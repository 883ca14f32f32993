/*
 * Builds a landscape site map report from a view of site rows. The constructor stores the view and
 * a map flag and chooses the report template and an empty data set. CustomizeReport then copies
 * each row into the "mapping" table and sets the user, company and map parameters.
 */
using System;
using System.Data;

namespace TxReport.ReportSiteMap
{
    public class Report_SiteMap : TxReport.ReportBase.TxReport
    {
        #region construction and destruction
        /// <summary>
        /// the Report_SiteMap constructor is passed a dataview which contains site map rows and it creates a Site Map Report
        /// </summary>
        private DataView _dv;
        /// <summary>
        /// Passed unchanged to the report as its GoogleMap parameter.
        /// </summary>
        private bool _googleMap;
        public Report_SiteMap(DataView dv,bool googleMap)
        {
            this._dv = dv;
            CrystalReport = new TxReport.ReportSiteMap.CrystalReport_SiteMap();
            // Empty placeholder; CustomizeReport replaces it with a filled data set.
            ReportDataSet = new Dataset_SiteMap();
            // report name
            ReportFileName = "CrystalReport_SiteMap.rpt";

            bDefaultReport = ReportBase.CustReport.bDefault_ReportSiteMap;
            ReportOrientation = TxReport.ReportBase.TxReportOrientation.Landscape;

            _googleMap = googleMap;
        }
        #endregion  // construction
        // Populate the dataset.
        public override bool CustomizeReport()
        {
            // A new data set on each call, so calling again does not add duplicate rows.
            Dataset_SiteMap ds = new Dataset_SiteMap();

            // The view must supply every source column read below, or the indexer throws.
            foreach (DataRowView row in this._dv)
            {
                DataRow dr = ds.Tables["mapping"].NewRow();
                dr["cust"] = row["Cust"];
                dr["site"] = row["Site"];
                dr["SiteAddress"] = row["SiteAddress"];
                dr["MapAddress1"] = row["MapAddress1"];
                dr["MapAddress2"] = row["MapAddress2"];
                dr["MapAddress3"] = row["MapAddress3"];

                ds.Tables["mapping"].Rows.Add(dr);
            }
            this.ReportDataSet = ds;

            // set Default Report Parameter(s)   
            this.SetDiscreteParameterValue("LoginUser", MelveZo.User.strUserId);
            this.SetDiscreteParameterValue("CompanyName", new TxObjects.TxCompany(true).Name.Trim());

            this.SetDiscreteParameterValue("GoogleMap", _googleMap);
            // Always reports success; there is no failure path here.
            return true;
        } // end function CustomizeReport
    } // end class Report_SiteMap
}
