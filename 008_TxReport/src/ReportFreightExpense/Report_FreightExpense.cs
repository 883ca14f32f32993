/*
 * Builds a freight expense Crystal report over a date range. The constructor stores the range and
 * detail flag and sets up the report object, an empty dataset and the report file name.
 * CustomizeReport then fills the report parameters, queries non-voided mp13 rows in the range with
 * their linked records, and replaces the dataset with the query result.
 */
using System;
using System.Globalization;
using System.Linq;

namespace TxReport.ReportFreightExpense
{
    public class Report_FreightExpense : TxReport.ReportBase.TxReport
    {
        private Boolean _bDetail;
        private DateTime _dtStartDate;
        private DateTime _dtEndDate;

        public Report_FreightExpense(DateTime dtStartDate, DateTime dtEndDate, bool bDetail)
        {
            _bDetail = bDetail;
            _dtStartDate = dtStartDate;
            _dtEndDate = dtEndDate;
            CrystalReport = new CrystalReport_FreightExpense();
            ReportDataSet = new Dataset_FreightExpense();
            ReportFileName = "CrystalReport_FreightExpense.rpt";
            bDefaultReport = TxReport.ReportBase.CustReport.bDefault_ReportFreightExpense;
        }

        public override bool CustomizeReport()
        {
            
            // This local company object only supplies the Company parameter; the query below runs
            // through the inherited dbCompany member.
            TxObjects.TxCompany dbCompany = new TxObjects.TxCompany(true);

            // The date uses a fixed MM/dd/yyyy pattern, but the time follows the current culture's
            // short time format.
            this.SetDiscreteParameterValue("User", MelveZo.User.strUserId + " " + DateTime.Today.ToString("MM/dd/yyyy") + " " + DateTime.Now.ToShortTimeString());
            this.SetDiscreteParameterValue("Company", dbCompany.Name);
            this.SetDiscreteParameterValue("Start Date", _dtStartDate);
            this.SetDiscreteParameterValue("End Date", _dtEndDate);
            this.SetDiscreteParameterValue("Detail", _bDetail);

            string strSql;

            // The end date is pushed one day forward so rows stamped on the chosen end day are
            // included; e.g. end 03/31 becomes '20240401'. The upper bound is exclusive, so rows at
            // midnight on that next day are left out.
            strSql = "declare @startdate smalldatetime, @enddate smalldatetime set @startdate = '"
                + _dtStartDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "' set @enddate ='" + _dtEndDate.AddDays(1).ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "' ";

            strSql += "select mp13_id, mp13_tick, mp13_carr,  mp13_echg,  mp13_achg,  mp13_idte,  mp13_invc, mp13_pdte, mp13_void,  mp13_date,  lf05h_numb, lf05h_fcty, cr01_id, cr01_name, cr01_curr, cd08_desc, dm03_id from mp13\r\n" +
                "\t\t\t\t\t\t\t\tleft outer join lf05h on mp13_tick = lf05h_id\r\n" +
                "\t\t\t\t\t\t\t\tleft outer join cr02 on mp13_carr = cr02_id\r\n" +
                "\t\t\t\t\t\t\t\tleft outer join cr01 on cr01_id = cr02_link\r\n" +
                "\t\t\t\t\t\t\t\tleft outer join cd08 on cr01_curr = cd08_code\r\n" +
                "\t\t\t\t\t\t\t\tleft outer join dm03 on left(dm03_refn,3) = '*F*' and substring(dm03_refn, charindex( ' ', dm03_refn )+1,len(dm03_refn)-charindex( ' ', dm03_refn ) ) = mp13_id and dm03_amnt = mp13_achg+mp13_tax";

            // Only mp13 is filtered, so the outer joins never drop a freight row.
            strSql += " where mp13_date >= @startdate and mp13_date < @enddate and mp13_void = 0 ";

            var ds = this.dbCompany.GetDataSet(strSql, "MP13");

            // This replaces the empty dataset created in the constructor.
            ReportDataSet = ds;

            return true;
        }
    }
}
