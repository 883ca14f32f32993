using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using MelveZo.MessageDialogs;

namespace MelveZo
{
    /// <summary>
    /// SqlClient wrapper for one database on one server, with SQL Server or Windows login. Every
    /// call opens its own connection unless it is given a connection or a transaction; the
    /// connection from GetCurrentConnection is kept open and shared by this instance.
    /// </summary>
    public class Database
    {
        #region Login types
        /// <summary>
        /// Windows uses the Windows login of the process; every other type uses the built-in SQL
        /// login (LoginName/LoginPassword).
        /// </summary>
        public enum LoginType
        {
            legacy,
            Windows,
            Melteren,
            WebServices,
            Company
        }
        #endregion

        #region Members
        /// <summary>
        /// When false, errors are not shown in a dialog (web services and background threads).
        /// </summary>
        public static bool showErrorMessage = true;

        public string strConnect = "";

        private string _m_strServer = "";
        private string _m_strDataBase = "";
        private SqlConnection _m_currentConnection = null;
        #endregion

        #region Constructors
        /// <summary>
        /// No server or database: only the built-in login (u0001/u0002) is read from it.
        /// </summary>
        public Database()
        {
        }

        public Database(string strServer, string strDataBase, LoginType loginType)
        {
            if (loginType == LoginType.Windows)
                _BuildConnectString(strServer, "", "", strDataBase, true);
            else
                _BuildConnectString(strServer, LoginName, LoginPassword, strDataBase, false);
        }

        public Database(string strServer, string strUserId, string strPassWord, string strDataBase)
            : this(strServer, strUserId, strPassWord, strDataBase, false)
        {
        }

        /// <summary>
        /// bUseSSPI allows the Windows login: it is used when the session logs in with Windows
        /// (User.bUseSSPISecurity) or when no SQL user is given; otherwise the SQL login is.
        /// </summary>
        public Database(string strServer, string strUserId, string strPassWord, string strDataBase, bool bUseSSPI)
        {
            _BuildConnectString(strServer, strUserId, strPassWord, strDataBase, _UseWindowsLogin(bUseSSPI, strUserId));
        }

        private static bool _UseWindowsLogin(bool bUseSSPI, string strUserId)
        {
            return bUseSSPI && (User.bUseSSPISecurity || string.IsNullOrEmpty(strUserId));
        }

        /// <summary>
        /// With bBuiltInLogin and no Windows login, the built-in SQL login replaces the given user
        /// and password.
        /// </summary>
        public Database(string strServer, string strUserId, string strPassWord, string strDataBase, bool bUseSSPI, bool bBuiltInLogin)
        {
            if (bBuiltInLogin && !bUseSSPI)
                _BuildConnectString(strServer, LoginName, LoginPassword, strDataBase, false);
            else
                _BuildConnectString(strServer, strUserId, strPassWord, strDataBase, _UseWindowsLogin(bUseSSPI, strUserId));
        }

        private void _BuildConnectString(string strServer, string strUserId, string strPassWord, string strDataBase, bool bUseSSPI)
        {
            _m_strServer = strServer ?? "";
            _m_strDataBase = strDataBase ?? "";
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = _m_strServer;
            if (_m_strDataBase.Length > 0)
                builder.InitialCatalog = _m_strDataBase;
            if (bUseSSPI)
                builder.IntegratedSecurity = true;
            else
            {
                builder.UserID = strUserId ?? "";
                builder.Password = strPassWord ?? "";
            }
            // The connect timeout stays last: billing replaces everything from "Timeout" on.
            strConnect = builder.ConnectionString + ";Connect Timeout=30";
        }
        #endregion

        #region Built-in login
        /// <summary>
        /// The built-in SQL login, from the program's settings (appSettings DBLoginName and
        /// DBLoginPassword).
        /// </summary>
        public string LoginName
        {
            get { return ConfigurationManager.AppSettings["DBLoginName"] ?? ""; }
        }

        public string LoginPassword
        {
            get { return ConfigurationManager.AppSettings["DBLoginPassword"] ?? ""; }
        }

        public string u0001
        {
            get { return LoginName; }
        }

        public string u0002
        {
            get { return LoginPassword; }
        }
        #endregion

        #region Connections
        /// <summary>
        /// A new connection to this database, not opened.
        /// </summary>
        public SqlConnection GetConnection()
        {
            return new SqlConnection(strConnect);
        }

        /// <summary>
        /// The shared connection of this instance, opened on first use and reopened when closed.
        /// </summary>
        public SqlConnection GetCurrentConnection()
        {
            if (_m_currentConnection == null)
                _m_currentConnection = new SqlConnection(strConnect);
            if (_m_currentConnection.State != ConnectionState.Open)
                _m_currentConnection.Open();
            return _m_currentConnection;
        }

        private SqlCommand _NewCommand(string strSql, SqlConnection conn, SqlTransaction trans, int iTimeOut)
        {
            SqlCommand cmd = new SqlCommand(strSql, conn);
            if (trans != null)
                cmd.Transaction = trans;
            if (iTimeOut >= 0)
                cmd.CommandTimeout = iTimeOut;
            return cmd;
        }

        /// <summary>
        /// Runs the action on the given connection (opened if closed), or on a new connection
        /// that is closed after. An error is shown when showErrorMessage is set on the main
        /// thread, and thrown again.
        /// </summary>
        private T _Run<T>(string strSql, SqlConnection conn, Func<SqlConnection, T> action)
        {
            bool bOwn = conn == null;
            if (bOwn)
                conn = GetConnection();
            try
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                return action(conn);
            }
            catch (Exception ex)
            {
                if (showErrorMessage && User.IsMainThread)
                    TxMessageDialog.Show(ex.Message + "\r\n\r\n" + strSql, "Database Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                throw;
            }
            finally
            {
                if (bOwn)
                    conn.Dispose();
            }
        }
        #endregion

        #region Queries
        public DataSet GetDataSet(string strSql)
        {
            return GetDataSet(strSql, "Table", -1);
        }

        public DataSet GetDataSet(string strSql, string strTable)
        {
            return GetDataSet(strSql, strTable, -1);
        }

        public DataSet GetDataSet(string strSql, string strTable, int iTimeOut)
        {
            DataSet ds = new DataSet();
            _Run(strSql, null, conn => _Fill(ds, strTable, _NewCommand(strSql, conn, null, iTimeOut)));
            return ds;
        }

        public DataSet GetDataSet(string strSql, string strTable, SqlTransaction trans)
        {
            DataSet ds = new DataSet();
            _Run(strSql, trans.Connection, conn => _Fill(ds, strTable, _NewCommand(strSql, conn, trans, -1)));
            return ds;
        }

        /// <summary>
        /// Runs on the given connection (opened if closed), which stays open.
        /// </summary>
        public DataSet GetDataSet(string strSql, string strTable, SqlConnection conn)
        {
            DataSet ds = new DataSet();
            _Run(strSql, conn, c => _Fill(ds, strTable, _NewCommand(strSql, c, null, -1)));
            return ds;
        }

        private int _Fill(DataSet ds, string strTable, SqlCommand cmd)
        {
            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                return da.Fill(ds, strTable);
        }

        public DataView GetDataView(string strSql, string strTable)
        {
            return GetDataSet(strSql, strTable, -1).Tables[strTable].DefaultView;
        }

        public DataView GetDataView(string strSql, string strTable, int iTimeOut)
        {
            return GetDataSet(strSql, strTable, iTimeOut).Tables[strTable].DefaultView;
        }

        public DataView GetDataView(string strSql, string strTable, SqlTransaction trans)
        {
            return GetDataSet(strSql, strTable, trans).Tables[strTable].DefaultView;
        }

        /// <summary>
        /// Fills (or adds) the table in the given DataSet.
        /// </summary>
        public void GetTableIntoDataSet(ref DataSet ds, string strTable, string strSql)
        {
            GetTableIntoDataSet(ds, strTable, strSql, -1);
        }

        public void GetTableIntoDataSet(ref DataSet ds, string strTable, string strSql, int iTimeOut)
        {
            GetTableIntoDataSet(ds, strTable, strSql, iTimeOut);
        }

        public void GetTableIntoDataSet(DataSet ds, string strTable, string strSql)
        {
            GetTableIntoDataSet(ds, strTable, strSql, -1);
        }

        public void GetTableIntoDataSet(DataSet ds, string strTable, string strSql, int iTimeOut)
        {
            _Run(strSql, null, conn => _Fill(ds, strTable, _NewCommand(strSql, conn, null, iTimeOut)));
        }

        /// <summary>
        /// The command gets this database's connection when it has none.
        /// </summary>
        public void GetTableIntoDataSet(ref DataSet ds, string strTable, SqlCommand cmd)
        {
            GetTableIntoDataSet(ds, strTable, cmd);
        }

        public void GetTableIntoDataSet(DataSet ds, string strTable, SqlCommand cmd)
        {
            _Run(cmd.CommandText, cmd.Connection, conn => { cmd.Connection = conn; return _Fill(ds, strTable, cmd); });
        }

        public object ExecuteScalar(string strSql)
        {
            return ExecuteScalar(strSql, -1);
        }

        public object ExecuteScalar(string strSql, int iTimeOut)
        {
            return _Run(strSql, null, conn => _NewCommand(strSql, conn, null, iTimeOut).ExecuteScalar());
        }

        public object ExecuteScalar(string strSql, SqlTransaction trans)
        {
            return _Run(strSql, trans.Connection, conn => _NewCommand(strSql, conn, trans, -1).ExecuteScalar());
        }

        public object ExcuteScalar(string strSql)
        {
            return ExecuteScalar(strSql, -1);
        }

        public object ExcuteScalar(string strSql, SqlTransaction trans)
        {
            return ExecuteScalar(strSql, trans);
        }

        /// <summary>
        /// Counts the rows of "TABLE [WHERE …]".
        /// </summary>
        public int GetRecordCount(string strTableAndWhere)
        {
            return Convert.ToInt32(ExecuteScalar("SELECT COUNT(*) FROM " + strTableAndWhere));
        }
        #endregion

        #region Commands
        public int ExecuteSqlNonQuery(string strSql)
        {
            return ExecuteSqlNonQuery(strSql, -1);
        }

        public int ExecuteSqlNonQuery(string strSql, int iTimeOut)
        {
            return _Run(strSql, null, conn => _NewCommand(strSql, conn, null, iTimeOut).ExecuteNonQuery());
        }

        public int ExecuteSqlNonQuery(string strSql, SqlConnection conn)
        {
            return _Run(strSql, conn, c => _NewCommand(strSql, c, null, -1).ExecuteNonQuery());
        }

        public int ExecuteSqlNonQuery(string strSql, SqlTransaction trans)
        {
            return _Run(strSql, trans.Connection, c => _NewCommand(strSql, c, trans, -1).ExecuteNonQuery());
        }

        /// <summary>
        /// Each "?" in the statement takes the next value, as a parameter @p0, @p1 …
        /// </summary>
        public int ExecuteSqlNonQuery(string strSql, params object[] values)
        {
            string[] parts = strSql.Split('?');
            if (parts.Length - 1 != values.Length)
                throw new ArgumentException("The statement has " + (parts.Length - 1) + " placeholders for " + values.Length + " values.");
            System.Text.StringBuilder sb = new System.Text.StringBuilder(parts[0]);
            for (int i = 1; i < parts.Length; i++)
                sb.Append("@p" + (i - 1)).Append(parts[i]);
            string strCommand = sb.ToString();
            return _Run(strCommand, null, conn =>
            {
                SqlCommand cmd = _NewCommand(strCommand, conn, null, -1);
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                return cmd.ExecuteNonQuery();
            });
        }

        public int ExcuteSqlNonQuery(string strSql)
        {
            return ExecuteSqlNonQuery(strSql, -1);
        }

        public int ExcuteSqlNonQuery(string strSql, int iTimeOut)
        {
            return ExecuteSqlNonQuery(strSql, iTimeOut);
        }

        /// <summary>
        /// The number of rows affected is also handed back in iRows.
        /// </summary>
        public int ExcuteSqlNonQuery(string strSql, ref int iRows)
        {
            iRows = ExecuteSqlNonQuery(strSql, -1);
            return iRows;
        }

        public int ExcuteSqlNonQuery(string strSql, SqlConnection conn)
        {
            return ExecuteSqlNonQuery(strSql, conn);
        }

        public int ExcuteSqlNonQuery(string strSql, SqlTransaction trans)
        {
            return ExecuteSqlNonQuery(strSql, trans);
        }

        /// <summary>
        /// For long batches (site data merge): no time limit and no dialog; the number of rows
        /// affected, or -2 when the server refuses the batch.
        /// </summary>
        public int ExcuteSqlNonQueryX(string strSql)
        {
            try
            {
                using (SqlConnection conn = GetConnection())
                {
                    conn.Open();
                    return _NewCommand(strSql, conn, null, 0).ExecuteNonQuery();
                }
            }
            catch (SqlException)
            {
                return -2;
            }
        }

        /// <summary>
        /// The last identity value generated for the table (IDENT_CURRENT).
        /// </summary>
        public int GetCurrentIDENTCount(string strTable)
        {
            return _Run("IDENT_CURRENT", null, conn =>
            {
                SqlCommand cmd = _NewCommand("SELECT IDENT_CURRENT(@table)", conn, null, -1);
                cmd.Parameters.AddWithValue("@table", strTable);
                object ret = cmd.ExecuteScalar();
                return ret == null || ret == DBNull.Value ? 0 : Convert.ToInt32(ret);
            });
        }

        public int InsertRecord(string strTable, string strColumns, string strValues)
        {
            return ExecuteSqlNonQuery("INSERT INTO " + strTable + " (" + strColumns + ") VALUES (" + strValues + ")", -1);
        }

        public int UpdateRecord(string strTable, string strSet, string strWhere)
        {
            return ExecuteSqlNonQuery("UPDATE " + strTable + " SET " + strSet + (string.IsNullOrEmpty(strWhere) ? "" : " WHERE " + strWhere), -1);
        }
        #endregion

        #region Stored procedures
        /// <summary>
        /// Runs "EXEC proc paramText" on the connection and returns the procedure's return value.
        /// </summary>
        public int ExecStoredProc(string strProc, string strParams, SqlConnection conn)
        {
            string strSql = "DECLARE @ret int; EXEC @ret = " + strProc + " " + strParams + "; SELECT @ret";
            object ret = _Run(strSql, conn, c => _NewCommand(strSql, c, null, 0).ExecuteScalar());
            return ret == null || ret == DBNull.Value ? 0 : Convert.ToInt32(ret);
        }

        /// <summary>
        /// Runs "EXEC proc paramText" on the connection and returns its result as the table.
        /// </summary>
        public DataSet ExecStoredProc(string strProc, string strParams, string strTable, SqlConnection conn)
        {
            string strSql = "EXEC " + strProc + " " + strParams;
            DataSet ds = new DataSet();
            _Run(strSql, conn, c => _Fill(ds, strTable, _NewCommand(strSql, c, null, 0)));
            return ds;
        }
        #endregion
    }
}
