using System;
using System.Collections.Generic;
using System.Data;

namespace MelveZo
{
    /// <summary>
    /// Builds grouped tables in a DataSet from a source table, like SELECT … GROUP BY. A field is
    /// "column [alias]" or "function(column) [alias]" with sum, count, max, min, avg, first or
    /// last; a plain column takes the value of the last row of its group.
    /// </summary>
    public class TxDataSetHelper
    {
        public DataSet ds;

        private class FieldInfo
        {
            public string RelationName;
            public string FieldName;
            public string FieldAlias;
            public string Aggregate;
        }

        public TxDataSetHelper(DataSet dataSet)
        {
            ds = dataSet;
        }

        public TxDataSetHelper()
        {
            ds = null;
        }

        private List<FieldInfo> _ParseFieldList(string fieldList)
        {
            List<FieldInfo> fields = new List<FieldInfo>();
            foreach (string part in fieldList.Split(','))
            {
                string field = part.Trim();
                if (field.Length == 0)
                    continue;
                FieldInfo fi = new FieldInfo();
                string[] words = field.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                string expr = words[0];
                int open = expr.IndexOf('(');
                if (open > 0)
                {
                    fi.Aggregate = expr.Substring(0, open).ToLower();
                    fi.FieldName = expr.Substring(open + 1, expr.IndexOf(')') - open - 1).Trim();
                }
                else
                {
                    fi.Aggregate = "";
                    fi.FieldName = expr;
                }
                fi.FieldAlias = words.Length > 1 ? words[words.Length - 1] : fi.FieldName;
                fields.Add(fi);
            }
            return fields;
        }

        public DataTable CreateGroupByTable(string tableName, DataTable sourceTable, string fieldList)
        {
            DataTable dt = new DataTable(tableName);
            foreach (FieldInfo fi in _ParseFieldList(fieldList))
            {
                DataColumn src = sourceTable.Columns[fi.FieldName];
                Type type = fi.Aggregate == "count" ? typeof(int) : src.DataType;
                dt.Columns.Add(fi.FieldAlias, type);
            }
            if (ds != null)
                ds.Tables.Add(dt);
            return dt;
        }

        public void InsertGroupByInto(DataTable destTable, DataTable sourceTable, string fieldList, string rowFilter, string groupBy, bool rollup)
        {
            List<FieldInfo> fields = _ParseFieldList(fieldList);
            string[] groupCols = groupBy.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < groupCols.Length; i++)
                groupCols[i] = groupCols[i].Trim();

            DataRow[] rows = sourceTable.Select(rowFilter, groupBy);
            DataRow destRow = null;
            DataRow lastSource = null;
            int rowsInGroup = 0;
            foreach (DataRow row in rows)
            {
                if (lastSource == null || !_SameGroup(lastSource, row, groupCols))
                {
                    if (destRow != null)
                        _FinishGroup(destRow, fields, rowsInGroup);
                    destRow = destTable.NewRow();
                    destTable.Rows.Add(destRow);
                    rowsInGroup = 0;
                }
                rowsInGroup++;
                foreach (FieldInfo fi in fields)
                    _Accumulate(destRow, fi, row[fi.FieldName], rowsInGroup);
                lastSource = row;
            }
            if (destRow != null)
                _FinishGroup(destRow, fields, rowsInGroup);
        }

        public DataTable SelectIntoGroupByTable(string tableName, DataTable sourceTable, string fieldList, string rowFilter, string groupBy, bool rollup)
        {
            DataTable dt = CreateGroupByTable(tableName, sourceTable, fieldList);
            InsertGroupByInto(dt, sourceTable, fieldList, rowFilter, groupBy, rollup);
            return dt;
        }

        private static bool _SameGroup(DataRow a, DataRow b, string[] groupCols)
        {
            foreach (string col in groupCols)
                if (!object.Equals(a[col], b[col]))
                    return false;
            return true;
        }

        private static void _Accumulate(DataRow dest, FieldInfo fi, object value, int rowsInGroup)
        {
            object current = dest[fi.FieldAlias];
            switch (fi.Aggregate)
            {
                case "count":
                    dest[fi.FieldAlias] = (current == DBNull.Value ? 0 : (int)current) + (value == DBNull.Value ? 0 : 1);
                    break;
                case "sum":
                case "avg":
                    if (value != DBNull.Value)
                        dest[fi.FieldAlias] = current == DBNull.Value ? value : (object)(Convert.ToDecimal(current) + Convert.ToDecimal(value));
                    break;
                case "max":
                    if (value != DBNull.Value && (current == DBNull.Value || ((IComparable)value).CompareTo(current) > 0))
                        dest[fi.FieldAlias] = value;
                    break;
                case "min":
                    if (value != DBNull.Value && (current == DBNull.Value || ((IComparable)value).CompareTo(current) < 0))
                        dest[fi.FieldAlias] = value;
                    break;
                case "first":
                    if (rowsInGroup == 1)
                        dest[fi.FieldAlias] = value;
                    break;
                default:
                    dest[fi.FieldAlias] = value;
                    break;
            }
        }

        private static void _FinishGroup(DataRow dest, List<FieldInfo> fields, int rowsInGroup)
        {
            foreach (FieldInfo fi in fields)
                if (fi.Aggregate == "avg" && dest[fi.FieldAlias] != DBNull.Value)
                    dest[fi.FieldAlias] = Convert.ToDecimal(dest[fi.FieldAlias]) / rowsInGroup;
        }
    }
}
