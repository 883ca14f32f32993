/*
 * Static checks that report whether a route call exists for a given date, route, sequence and
 * customer site service. Each check builds a SQL string, runs it through a new Database object and
 * returns true when any row comes back. The three checks look at different record sets:
 * negative-quantity RM03 rows mean cancelled, and positive-quantity RM03 or RM03U rows mean
 * scheduled. Any matching SM01 row means completed.
 */
using System;
using System.Text;
using System.Windows.Forms;
using MelveZo.MessageDialogs;
using MelveZo;
using System.Data;

namespace TxObjects
{
    public class TxCallUtil
    {
        public TxCallUtil()
        {

        }

        public static bool IsCallCancelled(DateTime date, int route, decimal sequ, int callId, int cust, int site, int serv)
        {
            bool cancelled = false;
            StringBuilder sb = new StringBuilder();
            Database MELTEREN_SGCO = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);

            // ToShortDateString drops the time of day and follows the current culture, so SQL
            // Server must be able to read that format when it converts the string to
            // SMALLDATETIME.
            sb.Append("DECLARE @date SMALLDATETIME SET @date = '" + date.ToShortDateString() + "' ");
            sb.Append("SELECT RM03_CALLID FROM rm03");
            sb.Append(" WHERE RM03_DATE=@date");
            sb.Append(" AND RM03_ROUT=" + route.ToString());
            sb.Append(" AND RM03_SEQU=" + sequ.ToString());
            sb.Append(" AND RM03_CUST=" + cust.ToString() + " AND RM03_SITE=" + site.ToString() + " AND RM03_SERV=" + serv.ToString());
            // A negative quantity is the only thing that marks a call as cancelled here.
            sb.Append(" AND RM03_QTY < 0 ");

            DataView view = MELTEREN_SGCO.GetDataView(sb.ToString(), "ROUTE_CANCELLED");

            if (view.Count > 0)
            {
                cancelled = true;
            }

            return cancelled;
        }

        public static bool IsCallScheduled(DateTime date, int route, decimal sequ, int callId, int cust, int site, int serv)
        {
            bool scheduled = false;
            StringBuilder sb = new StringBuilder();
            Database MELTEREN_SGCO = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);

            sb.Append("DECLARE @date SMALLDATETIME SET @date = '" + date.ToShortDateString() + "' ");
            sb.Append("SELECT RM03_CALLID FROM rm03");
            sb.Append(" WHERE RM03_DATE=@date");
            sb.Append(" AND RM03_ROUT=" + route.ToString());
            sb.Append(" AND RM03_SEQU=" + sequ.ToString());
            sb.Append(" AND RM03_CUST=" + cust.ToString() + " AND RM03_SITE=" + site.ToString() + " AND RM03_SERV=" + serv.ToString());
            sb.Append(" AND RM03_QTY > 0 ");
            // This branch and the next match rows through RM02_ID = call ID and require RM02_NUMB
            // to equal the route, so they need a matching RM02 row. They do not filter on
            // sequence.
            sb.Append(" UNION ALL\r\n    SELECT RM03U_CALLID FROM RM03U \r\n\tLEFT OUTER JOIN RM02 ON RM02_ID = RM03U_CALLID\r\n\tLEFT OUTER JOIN RM01 ON RM02_NUMB = RM01_NUMB AND RM01_SHADOW = 1 \r\n\tWHERE RM02_NUMB = " + route.ToString() + " AND RM03U_DATE=@date AND RM03U_CUST=" + cust.ToString() + " AND RM03U_SITE=" + site.ToString() + " AND RM03U_SERV=" + serv.ToString() + " AND RM03U_QTY > 0");
            // Same RM03 table as the first branch, but matched by route through RM02 instead of by
            // sequence; UNION ALL keeps duplicates, which only affects the row count, not the
            // result.
            sb.Append(" UNION ALL\r\n    SELECT RM03_CALLID FROM RM03 \r\n\tLEFT OUTER JOIN RM02 ON RM02_ID = RM03_CALLID\r\n\tLEFT OUTER JOIN RM01 ON RM02_NUMB = RM01_NUMB AND RM01_SHADOW = 1 \r\n\tWHERE RM02_NUMB = " + route.ToString() + " AND RM03_DATE=@date AND RM03_CUST=" + cust.ToString() + " AND RM03_SITE=" + site.ToString() + " AND RM03_SERV=" + serv.ToString() + " AND RM03_QTY > 0");

            DataView view = MELTEREN_SGCO.GetDataView(sb.ToString(), "ROUTE_SCHEDULED");

            // One row from any of the three branches is enough to return true.
            if (view.Count > 0)
            {
                scheduled = true;
            }

            return scheduled;
        }

        public static bool IsCallCompleted(DateTime date, int route, decimal sequ, int callId, int cust, int site, int serv)
        {
            bool completed = false;
            StringBuilder sb = new StringBuilder();
            Database MELTEREN_SGCO = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);

            sb.Append("DECLARE @date SMALLDATETIME SET @date = '" + date.ToShortDateString() + "' ");
            sb.Append("SELECT SM01_CALLID FROM sm01");
            sb.Append(" WHERE SM01_DATE=@date");
            sb.Append(" AND SM01_ROUT=" + route.ToString());
            sb.Append(" AND SM01_SEQU=" + sequ.ToString());
            sb.Append(" AND SM01_CUST=" + cust.ToString() + " AND SM01_SITE=" + site.ToString() + " AND SM01_SERV=" + serv.ToString());
            // Completion has no quantity test; any SM01 row that matches by route and sequence, or
            // by the RM02 route number, counts.
            sb.Append(" UNION ALL\r\n    SELECT SM01_CALLID FROM SM01 \r\n\tLEFT OUTER JOIN RM02 ON RM02_ID = SM01_CALLID\r\n\tLEFT OUTER JOIN RM01 ON RM02_NUMB = RM01_NUMB AND RM01_SHADOW = 1 \r\n\tWHERE RM02_NUMB = " + route.ToString() + " AND SM01_DATE=@date AND SM01_CUST=" + cust.ToString() + " AND SM01_SITE=" + site.ToString() + " AND SM01_SERV=" + serv.ToString());

            DataView view = MELTEREN_SGCO.GetDataView(sb.ToString(), "ROUTE_COMPLETED");

            if (view.Count > 0)
            {
                completed = true;
            }

            return completed;
        }
    }
}
