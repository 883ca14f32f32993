using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace TxReport.ReportBase
{
    /// <summary>
    /// The Report Center's selections as command parameters: a list its options controls build for
    /// an IN clause ('A','B''C' or 1,2,3) becomes one parameter per value.
    /// </summary>
    public static class ReportSqlParameters
    {
        /// <summary>
        /// Adds one parameter per value of the list and returns their names joined for an IN
        /// clause ("NULL" for an empty list). Quoted values are taken as text, bare ones as
        /// whole numbers where they are.
        /// </summary>
        public static string AddList(SqlCommand cmd, string prefix, string list)
        {
            ArrayList values = new ArrayList();
            MatchCollection quoted = Regex.Matches(list ?? "", "'((?:[^']|'')*)'");
            if (quoted.Count > 0)
            {
                foreach (Match m in quoted)
                    values.Add(m.Groups[1].Value.Replace("''", "'"));
            }
            else
            {
                foreach (string s in (list ?? "").Split(','))
                {
                    int n;
                    if (s.Trim().Length > 0)
                        values.Add(int.TryParse(s.Trim(), out n) ? (object)n : s.Trim());
                }
            }
            return AddList(cmd, prefix, values);
        }

        /// <summary>Adds one parameter per value and returns their names joined for an IN clause.</summary>
        public static string AddList(SqlCommand cmd, string prefix, IEnumerable values)
        {
            string strList = "";
            int i = 0;
            foreach (object value in values)
            {
                strList += (i == 0 ? "" : ", ") + prefix + i;
                cmd.Parameters.AddWithValue(prefix + i, value);
                i++;
            }
            return strList == "" ? "NULL" : strList;
        }

        /// <summary>Runs the command on the database and returns its rows as one table of a new set.</summary>
        public static DataSet Fill(MelveZo.Database db, SqlCommand cmd, string strTable)
        {
            DataSet ds = new DataSet();
            db.GetTableIntoDataSet(ds, strTable, cmd);
            return ds;
        }
    }
}
