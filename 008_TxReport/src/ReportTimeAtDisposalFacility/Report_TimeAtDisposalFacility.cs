/*
 * Builds the data and header parameters for a landscape Crystal report of time spent at disposal
 * facilities, from a date range plus driver, truck, route and facility selections, each either
 * "all" or an explicit list. The constructor only stores those selections and wires up the report
 * object, dataset, file name, orientation and margin. CustomizeReport reads the stored fields,
 * sets the header parameters, builds one SQL query whose filter and grouping columns follow the
 * selections, and fills a new DataSet. When no rows come back the user is told and false is
 * returned; otherwise the filled set replaces ReportDataSet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CrystalDecisions.Shared;
using System.Data;
using TxReport.ReportBase;

namespace TxReport.ReportTimeAtDisposalFacility
{
    public class Report_TimeAtDisposalFacility : TxReport.ReportBase.TxReport
    {
        #region FIELDS
        private DateTime startDate;
        private DateTime endDate;
        /// <summary>
        /// The four lists are read only when the matching all flag is false; otherwise they are
        /// ignored for both the header text and the SQL filter.
        /// </summary>
        private List<int> drivers;
        private List<int> trucks;
        private List<int> routes;
        private List<string> facilities;
        private bool allDrivers;
        private bool allTrucks;
        private bool allRoutes;
        private bool allFacilities;
        /// <summary>
        /// Expected to be "Route", "Driver" or "Truck"; any other value leaves the group, col1 and
        /// col2 columns out of the query.
        /// </summary>
        private string grouping;
        /// <summary>
        /// Target unit code: passed to fn_ConvertUOM for every quantity and also returned as the
        /// unit column.
        /// </summary>
        private string uom;
        #endregion END OF FIELDS

        #region CONSTRUCTOR
        /// <summary>
        /// Does no validation or querying; all work that depends on these values happens later in
        /// CustomizeReport.
        /// </summary>
        public Report_TimeAtDisposalFacility(DateTime startDate, DateTime endDate, List<int> drivers, bool allDrivers, List<int> trucks, bool allTrucks, List<int> routes, bool allRoutes, List<string> facilities, bool allFacilities, string grouping, string uom)
        {
            this.startDate = startDate;
            this.endDate = endDate;
            this.drivers = drivers;
            this.allDrivers = allDrivers;
            this.trucks = trucks;
            this.allTrucks = allTrucks;
            this.routes = routes;
            this.allRoutes = allRoutes;
            this.facilities = facilities;
            this.allFacilities = allFacilities;
            this.grouping = grouping;
            this.uom = uom;

            this.CrystalReport = new CrystalReport_TimeAtDisposalFacility();
            this.ReportDataSet = new DataSet_TimeAtDisposalFacility();
            this.ReportFileName = "CrystalReport_TimeAtDisposalFacility.rpt";
            // The default-report flag comes from a shared CustReport setting rather than from a
            // constructor argument.
            this.bDefaultReport = CustReport.bDefault_ReportTimeAtDisposalFacility;
            this.ReportOrientation = TxReportOrientation.Landscape;
            this.TopMargin = 500;
        }
        #endregion END OF CONSTRUCTOR

        #region METHODS
        public override bool CustomizeReport()
        {
            // Filled by the query and assigned to ReportDataSet only when it holds rows, so an
            // empty result leaves the constructor's dataset in place.
            DataSet dsTmp = new DataSet();
            
            // The stamp uses month/day/year and a 12-hour clock with AM/PM.
            SetDiscreteParameterValue("user", MelveZo.User.strUserId + " - " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt"));
            SetDiscreteParameterValue("company", MelveZo.User.strLoggedInCompanyCode + " - " + MelveZo.User.strLoggedInCompanyName);
            SetDiscreteParameterValue("dateRange", this.startDate.ToShortDateString() + " to " + this.endDate.ToShortDateString());

            // Header text is "All", the single id, or "Multiple"; for example [12] gives "12",
            // while [12, 15] and an empty list both give "Multiple", because only a count of
            // exactly 1 shows the id.
            string trucksParam = "";
            if (this.allTrucks)
            {
                trucksParam = "All";
            }
            else
            {
                if (trucks.Count == 1)
                {
                    trucksParam = trucks[0].ToString();
                }
                else
                    trucksParam = "Multiple";
            }
            SetDiscreteParameterValue("trucks", trucksParam);


            string drvParam = "";
            if (this.allDrivers)
            {
                drvParam = "All";
            }
            else
            {
                if (drivers.Count == 1)
                {
                    // Looks up the driver's display name in the same form the main query builds:
                    // last name, then ", " and first name. The comma appears only when both parts
                    // are present, so a driver with only a last name shows just that name.
                    drvParam = dbCompany.ExecuteScalar("select ISNULL(RM04_LNAM,'') + CASE WHEN ISNULL(RM04_LNAM + RM04_FNAM,'') = '' THEN '' ELSE ', ' END + ISNULL(RM04_FNAM, '') from rm04 where rm04_numb=" + drivers[0].ToString()).ToString();
                }
                else
                    drvParam = "Multiple";
            }
            SetDiscreteParameterValue("drivers", drvParam);


            string routesParam = "";
            if (this.allRoutes)
            {
                routesParam = "All";
            }
            else
            {
                if (routes.Count == 1)
                {
                    routesParam = routes[0].ToString();
                }
                else
                    routesParam = "Multiple";
            }
            SetDiscreteParameterValue("routes", routesParam);

            string facilitiesParam = "";
            if (this.allFacilities)
            {
                facilitiesParam = "All";
            }
            else
            {
                if (facilities.Count == 1)
                {
                    // For one facility the header shows its name, looked up by code, instead of
                    // the code itself; quotes in the code are doubled before it goes into the
                    // string literal.
                    facilitiesParam = dbCompany.ExecuteScalar("SELECT LM01_NAME FROM LM01 WHERE LM01_DSTE='" + facilities[0].ToString().Replace("'", "''") + "'").ToString();
                }
                else
                    facilitiesParam = "Multiple";
            }
            SetDiscreteParameterValue("facilities", facilitiesParam);

            SetDiscreteParameterValue("grouping", grouping);
            SetDiscreteParameterValue("uom", uom);

            // Picks which value fills the group column and which fill col1 and col2. For example,
            // "Route" makes the route number (as text) the group, the driver col1 and the truck
            // col2.
            string byGroup = "";
            if (grouping == "Route")
            {
                byGroup = " cast(lm02_rout as varchar(4)) as [group], driver as col1, truck as col2, ";
            }
            else if (grouping == "Driver")
            {
                byGroup = " driver as [group], cast(lm02_rout as varchar(4)) as col1, truck as col2, ";
            }
            else if (grouping == "Truck")
            {
                byGroup = " truck as [group], driver as col1, cast(lm02_rout as varchar(4)) as col2, ";
            }

            // Each selection that is not "all" adds an AND term after the date condition. For
            // example, trucks [3, 7] add " and tr01_numb in (3,7) ".
            string strFilter = "";
            if (!allTrucks)
            {
                strFilter += " and tr01_numb in (" + String.Join(",", trucks) + ") ";
            }

            if (!allDrivers)
            {
                strFilter += " and rm04_numb in (" + String.Join(",", drivers) + ") ";
            }

            if (!allRoutes)
            {
                strFilter += " and lm02_rout in (" + String.Join(",", routes) + ") ";
            }

            if (!allFacilities)
            {
                // Facility codes are strings, so each one is quoted, null becomes an empty string
                // and quotes are doubled; for example ["A", "B"] gives " and lm02_dste in
                // ('A','B') ".
                strFilter += " and lm02_dste in ('" + String.Join("','", facilities.Select(f => (f ?? "").Replace("'", "''"))) + "') ";
            }


            // Dates are rebuilt as smalldatetime from short date strings, and quantities are
            // converted to the chosen unit. timeSpent is the minutes between time in and time out,
            // or 0 when either is missing. Driver and truck come from tr03 when it has them, and
            // otherwise from the grouped rm05 row whose sequence range overlaps the record's range
            // on the same date. Rows come back in date order.
            string sql = @"
                declare @date1 smalldatetime set @date1 ='" + this.startDate.ToShortDateString() + @"'
                declare @date2 smalldatetime set @date2 = '" + this.endDate.ToShortDateString() + @"'
                declare @uom varchar(2) set @uom ='" + this.uom.Replace("'", "''") + @"'

                select " + byGroup + @" lm01_name,lm01_dste,driver,rm04_numb,tr01_numb,truck,lm02_rout as [route], lm02_numb, lm02_matl, LM04_DESC,
	                dbo.fn_ConvertUOM(lm02_dqty, lm02_duom, @uom) as lm02_dqty, @uom as lm02_duom, lm02_tin, lm02_tout,
                    isnull(datediff(minute, lm02_tin,lm02_tout),0) as timeSpent, lm02_rdate
                from lm02
                left outer join lm01 on lm01_dste=lm02_dste
                left outer join tr03 on tr03_numb=LM02_ROUT and tr03_date=LM02_RDATE
                left outer join (	select rm05_truk, rm05_driv, rm05_rout, min(rm05_seq1) as rm05_seq1, max(rm05_seq2) as rm05_seq2, rm05_date 
					                from rm05
					                group by rm05_truk,rm05_driv,rm05_rout,rm05_date
				                )rm05 on rm05_rout=lm02_rout and rm05_seq1 <= lm02_seq2 and rm05_seq2 >= lm02_seq1 and rm05_date=LM02_RDATE
                left outer join (select RM04_NUMB, ISNULL(RM04_LNAM,'') + CASE WHEN ISNULL(RM04_LNAM + RM04_FNAM,'') = '' THEN '' ELSE ', ' END + ISNULL(RM04_FNAM, '') as driver from rm04)rm04
	                on rm04_numb=case when tr03_driv is null then rm05_driv else tr03_driv end
                left outer join (select tr01_numb, cast(tr01_numb as varchar(10)) + ' - ' + tr01_desc as truck from tr01)tr01 on tr01_numb=case when tr03_truk is null then rm05_truk else tr03_truk end
                left outer join lm04 on lm04_code=lm02_matl
                where lm02_rdate between @date1 and @date2 " + strFilter + @"
                order by lm02_rdate asc";

            //Fill Report Dataset
            dbCompany.GetTableIntoDataSet(dsTmp, "LM02", sql);

            // An empty result stops generation with a message to the user, and the false return
            // tells the caller not to go on.
            if (dsTmp.Tables["LM02"].Rows.Count == 0)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("No Records match given criteria.  Cannot generate report.", "Time At Disposal Facility");
                return false;
            }

            ReportDataSet = dsTmp;
            return true;
        }
        #endregion END OF METHODS

    }
}
