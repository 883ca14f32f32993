/*
 * Builds the master route report. The constructor binds the Crystal report class, its typed
 * dataset, the .rpt file name and layout settings, and keeps the route list it is given.
 * CustomizeReport later sets the company and user parameters, filters that route list to a small
 * set of characters and splices it into one SQL query. The query joins route stops with customer,
 * site, service, truck, driver, helper and week-code data. Its result replaces the report's
 * dataset, so the constructor must run first and CustomizeReport must run before the report is
 * rendered.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TxReport.ReportBase;
namespace TxReport.ReportMasterRoutes
{
	public class Report_MasterRoute: TxReport.ReportBase.TxReport
	{
		/// <summary>
		/// Route list text exactly as passed to the constructor. Only CustomizeReport reads it,
		/// after filtering, as the body of an SQL IN clause, so it is expected to look like
		/// "(1001,2003)".
		/// </summary>
		private string _sRouteArray;
		
		public Report_MasterRoute(string sRouteArray)
		{
			CrystalReport = new CrystalReport_MasterRoute();
			ReportDataSet = new DataSet_MasterRoute();
			ReportFileName = "CrystalReport_MasterRoute.rpt";
            // The default-report flag is copied from CustReport when the report is constructed,
            // not when it is run.
            bDefaultReport = CustReport.bDefault_ReportMasterRoute;
			TopMargin = 500;
			_sRouteArray = sRouteArray;
		}

        private static string SanitizeRouteArray(string sRouteArray)
        {
            // Keeps only digits, commas, parentheses and whitespace, so "(1001, 2003)" passes
            // unchanged while "(1001;x)" becomes "(1001)". Null becomes an empty string. The
            // result is concatenated straight into the query text.
            return Regex.Replace(sRouteArray ?? "", @"[^0-9,()\s]", "");
        }

        public override bool CustomizeReport()
        {
            // Both values are passed by parameter name, not position.
            SetDiscreteParameterValue("CompanyName", new TxObjects.TxCompany(true).Name);
			SetDiscreteParameterValue("LoginUser", MelveZo.User.strUserId);
			// The days column comes from seven subqueries. Each counts rm02 rows with the same
			// cust, site and serv whose rm02_numb falls in a thousand-wide band: below 2000 gives
			// Mon, 2000 to 2999 gives Tue, and so on up to 7000 to 7999 for Sun. With no match the
			// count is null and that day is left out, so a service found on routes 1005 and 3010
			// shows "Mon Wed ". These subqueries scan all of rm02, not only the selected routes.
			// Driver and helper names become an empty string when both name parts are empty,
			// instead of a bare ", ".
			string strSQL = "select rm02.* , rm01.*, " +
                           "cm04_name, cm04_add2, cm04_add3, cm04_add4, cm04_add5, cm04_road, cm04_spfx, cm04_anum, cm04_nesw, cm04_unit, cm04_city, cm04_stat, cm04_pzip, cm04_mcol, cm04_mrow, isnull(cm04_not1,'') as  cm04_not1, isnull(cm04_not2,'') as  cm04_not2, cm04_map, cm04_prt1, cm04_prt2, " +
                           "cm05_type, cm05_size, cm05_uom, cm05_sdte, cm05_week, isnull(cm05_not1,'') as cm05_not1, isnull(cm05_not2,'') as cm05_not2, cm05_maxl, cm05_edte, cm05_xdte, cm05_prt1, cm05_prt2,  cd05_desc, tr01_desc, driv_name as drivername, help_name as helpername, weekcode_desc as weekdesc, " +
                           "case when Monday is null then '' else 'Mon ' end + " +
                           "case when Tuesday is null then '' else 'Tue ' end + " +
                           "case when Wednesday is null then '' else 'Wed ' end + " +
                           "case when Thursday is null then '' else 'Thu ' end + " +
                           "case when Friday is null then '' else 'Fri ' end + " +
                           "case when Saturday is null then '' else 'Sat ' end + " +
                           "case when Sunday is null then '' else 'Sun' end  as days,  " +
                           "cm05_comp, cm12_code, cm12_desc, rm18_date " +
                           "from (select * from rm02 where rm02_numb in "+SanitizeRouteArray(_sRouteArray)+") rm02 " +
                           "left outer join cm12 on cm12_code=rm02_actv " +
                           "left outer join rm01 on rm01_numb=rm02_numb " +
                           "left outer join cm04 on cm04_cust=rm02_cust and cm04_site=rm02_site " +
                           "left outer join cm05 on cm05_cust=rm02_cust and cm05_site=rm02_site and cm05_serv=rm02_serv " +
                           "left outer join cd05 on cd05_code=cm05_type " +
                           "left outer join tr01 on tr01_numb=rm01_truk " +
                           "left outer join rm18 on rm02_id=rm18_link " +
                           "left outer join (select rm04_numb as driv_numb, CASE RM04_LNAM + ', ' + RM04_FNAM WHEN ', ' then '' else RM04_LNAM + ', ' + RM04_FNAM END as driv_name from rm04)drivers  on driv_numb=rm01_driv " +
                           "left outer join (select rm04_numb as help_numb, CASE RM04_LNAM + ', ' + RM04_FNAM WHEN ', ' then '' else RM04_LNAM + ', ' + RM04_FNAM END as help_name from rm04)helpers on help_numb=rm01_help " +
                           "left outer join MELTEREN_DATA.dbo.WEEKCODE ON cm05_week = WEEKCODE_CODE " +
                           "LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Monday from rm02 where rm02_numb < 2000 group by rm02_cust, rm02_site, rm02_serv) Mon on Mon.RM02_CUST=rm02.rm02_cust and Mon.RM02_SITE=rm02.rm02_site and Mon.RM02_SERV=rm02.rm02_serv " +
                           "LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Tuesday from rm02 where rm02_numb < 3000 AND rm02_numb >= 2000 group by rm02_cust, rm02_site, rm02_serv)   Tue on Tue.RM02_CUST=rm02.rm02_cust and Tue.RM02_SITE=rm02.rm02_site and Tue.RM02_SERV=rm02.rm02_serv " +
                           "LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Wednesday from rm02 where rm02_numb < 4000 AND rm02_numb >= 3000 group by rm02_cust, rm02_site, rm02_serv) Wed on Wed.RM02_CUST=rm02.rm02_cust and Wed.RM02_SITE=rm02.rm02_site and Wed.RM02_SERV=rm02.rm02_serv " +
                           "LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Thursday from rm02 where rm02_numb < 5000 AND rm02_numb >= 4000 group by rm02_cust, rm02_site, rm02_serv)  Thu on Thu.RM02_CUST=rm02.rm02_cust and Thu.RM02_SITE=rm02.rm02_site and Thu.RM02_SERV=rm02.rm02_serv " +
                           "LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Friday from rm02 where rm02_numb < 6000 AND rm02_numb >= 5000 group by rm02_cust, rm02_site, rm02_serv)    Fri on Fri.RM02_CUST=rm02.rm02_cust and Fri.RM02_SITE=rm02.rm02_site and Fri.RM02_SERV=rm02.rm02_serv " +
                           "LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Saturday from rm02 where rm02_numb < 7000 AND rm02_numb >= 6000 group by rm02_cust, rm02_site, rm02_serv)  Sat on Sat.RM02_CUST=rm02.rm02_cust and Sat.RM02_SITE=rm02.rm02_site and Sat.RM02_SERV=rm02.rm02_serv " +
                           "LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Sunday from rm02 where rm02_numb < 8000 AND rm02_numb >= 7000 group by rm02_cust, rm02_site, rm02_serv)    Sun on Sun.RM02_CUST=rm02.rm02_cust and Sun.RM02_SITE=rm02.rm02_site and Sun.RM02_SERV=rm02.rm02_serv " 
                           
		                   ;
            // The result table is named "MasterRoute".
            DataSet dsTemp = dbCompany.GetDataSet(strSQL, "MasterRoute");
			    // Replaces the typed DataSet_MasterRoute set in the constructor with the query
			    // result.
			    this.ReportDataSet = dsTemp;
			   
            // Returns true on every path that reaches here. This method does not catch a failure
            // inside GetDataSet.
            return true;
        }

 }
}
