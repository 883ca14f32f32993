/*
 * Builds a landscape deleted-records report from one or more calls, each identified by a date,
 * route and sequence. The calls come either straight from the first constructor, or from the
 * second, which looks up rm03 and sm01 rows by logid through PopulateCalls. CustomizeReport,
 * called after construction, turns the collected calls into OR-joined filters and loads the
 * matching LM02 and MT02 rows into a new DataSet. That DataSet then replaces ReportDataSet. When
 * no calls were collected, CustomizeReport returns false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using TxReport.ReportBase;
using MelveZo;

namespace TxReport.ReportDeletedRecords
{
    public class Report_DeletedRecords : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// Calls whose records the report shows; CustomizeReport builds one filter group per entry,
        /// so duplicates only repeat an OR branch.
        /// </summary>
        private readonly List<TempCall> _deletedCalls;

        public Report_DeletedRecords(DateTime date, int route, decimal sequence, int cust, int site, int serv) //input rm03 requests
        {
            _deletedCalls = new List<TempCall>();
            TopMargin = 500;

            CrystalReport = new CrystalReport_DeletedRecords();
            ReportDataSet = new DataSet_DeletedRecords();
            ReportFileName = "CrystalReport_DeletedRecords.rpt";
            ReportOrientation = TxReportOrientation.Landscape;
            _deletedCalls.Add(new TempCall(date, route, sequence));
        }

        public Report_DeletedRecords(List<int> logids) //input sm01 requests
        {
            // A null or empty list returns before any setup, leaving _deletedCalls null so
            // CustomizeReport later returns false.
            if (logids == null || logids.Count < 1)
                return;
            TopMargin = 500;

            CrystalReport = new CrystalReport_DeletedRecords();
            ReportDataSet = new DataSet_DeletedRecords();
            ReportFileName = "CrystalReport_DeletedRecords.rpt";
            ReportOrientation = TxReportOrientation.Landscape;
            _deletedCalls = new List<TempCall>();
            PopulateCalls(logids);
        }

        //join rm03 to sm01 using logid
        private void PopulateCalls(List<int> logids)
        {
            // Joins the ids into a comma list for both IN clauses, e.g. ids 3 and 8 give "3,8".
            var logidClause = string.Join(",", logids.ConvertAll(i => i.ToString()));
            // union all keeps rows from both tables, even identical ones, so a logid found in rm03
            // and sm01 yields two calls.
            var sql = @"
                select rm03_date as [date], rm03_rout as [route], rm03_sequ as [sequence] from rm03 where rm03_logid in (" + logidClause + @")
                union all
                select sm01_date as [date], sm01_rout as [route], sm01_sequ as [sequence] from sm01 where sm01_logid in (" + logidClause + ")";
            var dv = dbCompany.GetDataView(sql, "x");

            foreach (DataRowView row in dv)
            {
                // A row with a null date, route or sequence throws here, because Convert does not
                // accept DBNull, and the exception leaves the constructor.
                _deletedCalls.Add(new TempCall(Convert.ToDateTime(row["date"]), Convert.ToInt32(row["route"]), Convert.ToDecimal(row["sequence"])));
            }
        }

        ///Sets the report parameters and fills the report data for the deleted calls.
        public override bool CustomizeReport()
        {
            // Covers both the null list left by the second constructor and a lookup that found no
            // rows; an empty list would leave both WHERE clauses empty.
            if (_deletedCalls == null || _deletedCalls.Count < 1)
                return false;

            try
            {

                // auto assigned parameters
                string strUser = MelveZo.User.strUserId + " " + DateTime.Now.ToString("dd/MM/yyyy hh:mm tt");
                // These parameters come from the logged-in user state; the user line holds the id
                // plus the local time as dd/MM/yyyy in 12-hour form with AM/PM.
                string strCompany = MelveZo.User.strLoggedInCompanyCode + " - " + MelveZo.User.strLoggedInCompanyName;
                SetDiscreteParameterValue("user", strUser);
                SetDiscreteParameterValue("company", strCompany);

                //set clauses
                string sql1_where = string.Join(" OR ", _deletedCalls.Select(call =>
                    "(LM02_RDATE='" + call.Date.ToString("yyyyMMdd", CultureInfo.InvariantCulture) +
                    "' AND LM02_ROUT=" + call.Route.ToString(CultureInfo.InvariantCulture) +
                    " AND LM02_SEQ1<=" + call.Sequence.ToString(CultureInfo.InvariantCulture) +
                    " AND LM02_SEQ2>=" + call.Sequence.ToString(CultureInfo.InvariantCulture) +
                    " AND LM02_IDTE is null)").ToArray());

                // Each call becomes one parenthesised group, joined with OR. For route 7 and
                // sequence 12.5, LM02 gets LM02_ROUT=7 AND LM02_SEQ1<=12.5 AND LM02_SEQ2>=12.5, so
                // any row whose range contains the sequence matches, while MT02_SEQU must equal it
                // exactly. Dates are written as yyyyMMdd and numbers in invariant culture, so no
                // comma decimal separator appears. Both filters keep only rows whose IDTE is null.
                string sql2_where = string.Join(" OR ", _deletedCalls.Select(call =>
                    "(MT02_DATE='" + call.Date.ToString("yyyyMMdd", CultureInfo.InvariantCulture) +
                    "' AND MT02_ROUT=" + call.Route.ToString(CultureInfo.InvariantCulture) +
                    " AND MT02_SEQU=" + call.Sequence.ToString(CultureInfo.InvariantCulture) +
                    " AND MT02_IDTE IS NULL)").ToArray());

                //fill datasets
                var ds = new DataSet();
                // The left joins keep LM02 rows with no TR03 or rm01 match; truck takes TR03_TRUK
                // for that date and route when present, otherwise RM01_TRUK.
                string sql1 =
                    @" select LM02_DSTE,LM02_NUMB,LM02_INOT,LM02_DATE,LM02_DQTY,LM02_DUOM,LM02_DAMT,LM02_CUST,
                                        LM02_SITE,LM02_SERV,LM02_ROUT,LM02_BQTY,LM02_BUOM,LM02_BAMT,LM02_MATL,LM02_BLAD,
                                        LM02_PORD,LM02_CARR,LM02_NOT1,LM02_NOT2,LM02_IDTE,LM02_UCHG,LM02_MIN,LM02_ID,LM02_SEQ1,
                                        LM02_SEQ2,LM02_RDATE,LM02_FQTY,LM02_FUOM,LM02_DRATE,LM02_OWN,LM02_LF05ID,LM02_UCHGUOM,
                                        LM02_DRATEUOM,LM02_FINV,LM02_FDAT,LM02_FUSE,LM02_FRDT,LM02_CDATE,LM02_TIN,
                                        LM02_TOUT, lm01_name,cm05_type,cm05_size, case when TR03_TRUK is null then RM01_TRUK else TR03_TRUK end as truck
                                    from lm02
                                    inner join lm01 on lm01_dste=lm02_dste
                                    inner join cm05 on cm05_cust=lm02_cust and cm05_site=lm02_site and cm05_serv=lm02_serv
                                    left outer join TR03 on TR03_DATE=LM02_RDATE and TR03_NUMB=LM02_ROUT
                                    left outer join rm01 on RM01_NUMB=LM02_ROUT
                                    WHERE " + sql1_where;
                // Both queries fill the same DataSet, under the table names LM02 and MT02.
                dbCompany.GetTableIntoDataSet(ds, "LM02", sql1);

                string sql2 = @" SELECT MT02_REFR,MT02_CUST,MT02_SITE,MT02_SERV,MT02_DATE,MT02_CODE,MT02_AMNT,MT02_DESC,
                                    MT02_QTY,MT02_IDTE,MT02_ROUT,MT02_SEQU,MT02_RATE,MT02_LMUSER,MT02_LMDATE,MT02_DESC0,
                                    MT02_DESC1,MT02_DESC2,MT02_DESC3,MT02_LF05ID,MT02_OWN
                                FROM MT02 WHERE " + sql2_where;
                dbCompany.GetTableIntoDataSet(ds, "MT02", sql2);

                // Replaces the DataSet_DeletedRecords set in the constructor with the plain
                // DataSet just filled.
                ReportDataSet = ds;
            }
            catch
            {
                // Any failure in the parameters or either query is reported only as false, and
                // ReportDataSet keeps its earlier value.
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Holds one call's date, route and sequence exactly as given, with no checks.
    /// </summary>
    public class TempCall
    {
        public DateTime Date { get; set; }
        public int Route { get; set; }
        public decimal Sequence { get; set; }

        public TempCall(DateTime date, int route, decimal sequence)
        {
            Date = date;
            Route = route;
            Sequence = sequence;
        }
    }
}
