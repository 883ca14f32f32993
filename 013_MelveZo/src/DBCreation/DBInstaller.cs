/*
 * Sets up the program's SQL Server side during installation: unless the dbserver parameter is ";",
 * it creates a login with the sysadmin role, creates three databases, loads each one from embedded
 * SQL scripts and adds the first settings and default-company rows. Install drives the whole
 * sequence. ExecuteSql, CreateTablesFromFile and ChangeDBOwner all share one SqlConnection. Its
 * ConnectionString starts out pointing at master and ChangeDBOwner replaces it for each database.
 * Because of that, the order of calls in Install decides which database each plain ExecuteSql
 * statement reaches. Scripts are split into batches at lines that read exactly GO.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Data.SqlClient;
using System.IO;
using System.Management;
using System.Reflection;
using MelveZo.MessageDialogs;

namespace MelveZo.DBCreation
{
    /// <summary>
    /// RunInstaller(true) lets installer tools such as InstallUtil, or a setup project's custom
    /// action, find this class and call Install.
    /// </summary>
    [RunInstaller(true)]
    public class DBInstaller : Installer
    {
        /// <summary>
        /// Created by InitializeComponent and disposed in Dispose only when it is not null.
        /// </summary>
        System.ComponentModel.Container components = null;
        /// <summary>
        /// The one connection used by every method here. Install and ChangeDBOwner set its
        /// ConnectionString, which decides the server and the initial catalog that later calls
        /// reach.
        /// </summary>
        System.Data.SqlClient.SqlConnection DBConnection;
        

        public DBInstaller() :
            base()
        {
            InitializeComponent();
            // The connection starts with no connection string, so Install must assign one before
            // any method opens it.
            DBConnection = new System.Data.SqlClient.SqlConnection();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// Opens the shared connection, switches to DatabaseName unless it is empty, runs one
        /// statement and closes the connection again. Execution errors go to a dialog and are not
        /// rethrown. An exception from Open or ChangeDatabase happens before the try, so it reaches
        /// the caller.
        /// </summary>
        private void ExecuteSql(string DatabaseName, string Sql)
        {
            System.Data.SqlClient.SqlCommand DBCommand = new System.Data.SqlClient.SqlCommand(Sql, this.DBConnection);
            DBCommand.Connection.Open();
            if (!DatabaseName.Equals(""))
            {
                DBCommand.Connection.ChangeDatabase(DatabaseName);
            }
            try
            {
                DBCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The error is shown and swallowed, so Install goes on with its next statement.
                TxMessageDialog.Show(e.Message);
            }
            finally
            {
                DBCommand.Connection.Close();
            }
        }

        /// <summary>
        /// With no database name the statement runs in the initial catalog of the current
        /// connection string.
        /// </summary>
        private void ExecuteSql(string sql)
        {
            ExecuteSql("", sql);
        }

        /// <summary>
        /// Switches the shared connection to sSqlDataBaseName and runs an embedded script one batch
        /// at a time. Lines are gathered into CommandText, and each line that reads exactly GO runs
        /// the gathered batch. Text after the last GO is never run. A failing batch is written to
        /// the console and dropped, and the method returns true on every path that does not throw.
        /// </summary>
        public bool CreateTablesFromFile(string sSqlDataBaseName, string sqlFileName)
        {

            this.DBConnection.Open();
            StreamReader file = null;
            try
            {
                this.DBConnection.ChangeDatabase(sSqlDataBaseName);

                System.Data.SqlClient.SqlCommand DBCommand = this.DBConnection.CreateCommand();

                Assembly ThisExe;
                ThisExe = System.Reflection.Assembly.GetExecutingAssembly();
                // The resource name is the assembly name plus ".DBCreation." plus the file name:
                // for an assembly named X and DB_Data.txt it is "X.DBCreation.DB_Data.txt". If no
                // such resource exists, the StreamReader constructor throws; the finally block
                // still closes the connection and the exception goes to the caller.
                file = new StreamReader(ThisExe.GetManifestResourceStream(ThisExe.GetName().Name + ".DBCreation." + sqlFileName));

                string line = "";

                while (line != null)
                {
                    line = file.ReadLine();

                    if (line != null)
                    {

                        // The match is exact and case-sensitive, so "go" or " GO" is added to the
                        // batch as SQL text.
                        if (line != "GO")
                        {
                            // Each line is prefixed with " \n", so the lines "CREATE TABLE A" and
                            // "(ID int)" build " \nCREATE TABLE A \n(ID int)".
                            DBCommand.CommandText = DBCommand.CommandText + " \n" + line;
                        }
                        else
                        {
                            try
                            {
                                DBCommand.ExecuteNonQuery();

                                // Clearing the text starts the next batch empty; otherwise the
                                // batch just run would run again with the next one.
                                DBCommand.CommandText = "";
                            }
                            catch (Exception e)
                            {
                                System.Console.WriteLine(e.ToString());
                                System.Console.WriteLine("Company Database creation failed.");
                                DBCommand.CommandText = "";
                            }
                        }
                    }
                }
            }
            finally
            {
                if (file != null)
                {
                    file.Close();
                }
                // Runs after success and after failure, so the connection is closed before Install
                // sets the next connection string.
                this.DBConnection.Close();
            }
            return true;
        }

        /// <summary>
        /// Issues CREATE DATABASE on the current connection, which points at master during Install,
        /// and then loads the database's script. If CREATE DATABASE fails, ExecuteSql only shows
        /// the error, so the script still runs against any database with that name. Any exception
        /// from the script step is shown in a dialog.
        /// </summary>
        protected void AddDBTable(string strDBName, string strFileName)
        {
            try
            {
                ExecuteSql("CREATE DATABASE " + strDBName);
                CreateTablesFromFile(strDBName, strFileName);
            }
            catch (Exception e)
            {
                TxMessageDialog.Show(e.Message);
            }
        }

        /// <summary>
        /// Returns an empty string on platforms other than NT and Unix (Mono). The connect timeout is 10 seconds.
        /// </summary>
        private string _BuildConnectString(string _m_strServer, string _m_strUser, string _m_strPassWord, string _m_strDatabase)
        {
            string strTemp = "";
            string _m_defaultConnectTimeOut = "10";
            OperatingSystem osInfo = System.Environment.OSVersion;

            if (osInfo.Platform == PlatformID.Win32Windows || osInfo.Platform == PlatformID.Win32NT || osInfo.Platform == PlatformID.Unix)
            {
                // Both the dbuser and dbpassword parameters being ";" after trimming selects
                // Windows integrated security. This test reads Context.Parameters itself, not the
                // user and password arguments. Any other pair builds a SQL login string from
                // _m_strUser and _m_strPassWord.
                if (Context.Parameters["dbuser"].Trim().Equals(";") && Context.Parameters["dbpassword"].Trim().Equals(";"))
                {
                    strTemp = "packet size=4096; integrated security=SSPI; data source=" + _m_strServer + ";persist security info=False;initial catalog=" + _m_strDatabase + ";Connect Timeout=" + _m_defaultConnectTimeOut;
                }
                else
                {
                    // For server S, user U, password P and database D this gives "packet
                    // size=4096;User ID = U;Password=P;data source=S;persist security
                    // info=False;initial catalog=D;Connect Timeout=10".
                    strTemp = "packet size=4096;User ID = " + _m_strUser +
                    ";Password=" + _m_strPassWord +
                    ";data source=" + _m_strServer +
                    ";persist security info=False;initial catalog=" + _m_strDatabase +
                    ";Connect Timeout=" + _m_defaultConnectTimeOut;
                }
            }
            else
            {
                // Only the message is shown; the empty strTemp goes back to the caller as the
                // connection string.
                TxMessageDialog.Show("Error, unsupported version of Windows");
            }
            return strTemp;
        }

        /// <summary>
        /// Points the shared connection at sDBName and runs sp_changedbowner there to make sOwner
        /// the owner. The connection stays on that database afterwards, and the ExecuteSql calls
        /// that follow in Install depend on this.
        /// </summary>
        private void ChangeDBOwner(string sDBName, string sOwner)
        {
            this.DBConnection.ConnectionString = _BuildConnectString(Context.Parameters["dbserver"], Context.Parameters["dbuser"], Context.Parameters["dbpassword"], sDBName);

            ExecuteSql("EXEC sp_changedbowner '" + sOwner + "'");
        }

        public override void Install(System.Collections.IDictionary stateSaver)
        {
            // The base installer runs first; the database work follows it.
            base.Install(stateSaver);
            // A dbserver value of ";" skips every database step, and the install finishes without
            // a database.
            if (Context.Parameters["dbserver"].Equals(";"))
                return; // no more deal for the database
            
            // master is the initial catalog for creating the login and running the three CREATE
            // DATABASE statements.
            this.DBConnection.ConnectionString = _BuildConnectString(Context.Parameters["dbserver"], Context.Parameters["dbuser"], Context.Parameters["dbpassword"], "master");

            // LoginName and LoginPassword for the new login come from this Database object, built
            // for master with LoginType.legacy.
            MelveZo.Database db = new Database(Context.Parameters["dbserver"], "master", MelveZo.Database.LoginType.legacy);

            // Adds the server login first, then makes it a member of the sysadmin server role.
            ExecuteSql("EXEC sp_addlogin '" + db.LoginName + "', '" + db.LoginPassword + "'");
            ExecuteSql("EXEC sp_addsrvrolemember '" + db.LoginName + "', 'sysadmin'");

            // Each call creates one database and runs its schema script. CREATE DATABASE runs in
            // master because ChangeDBOwner has not yet moved the connection.
            AddDBTable("MELTEREN_DATA", "DB_Data.txt");
            AddDBTable("MELTEREN_TX_COMP", "DB_Comp.txt");
            AddDBTable("MELTEREN_LOGGING", "DB_Logging.txt");

            ChangeDBOwner("MELTEREN_DATA", db.LoginName);
            // These inserts land in MELTEREN_DATA because the previous call switched the connection to
            // it. Single quotes are doubled; without a date key the site has none yet (the licence update inserts it).
            if (!string.IsNullOrEmpty(Context.Parameters["datekey"]))
                ExecuteSql("INSERT INTO TRUXSYS VALUES ( 'DATEKEY', '" + (Context.Parameters["datekey"] ?? "").Replace("'", "''") + "' )");
            ExecuteSql("INSERT INTO TRUXSYS VALUES ( 'MAXCOMP', '9)14-9' )");
            ExecuteSql("INSERT INTO TRUXSYS VALUES ( 'MAXUSER', '2,)397' )");
            ExecuteSql("INSERT INTO TRUXSYS VALUES ( 'MAXCUST', '=36B>3' )");
            ExecuteSql("INSERT INTO TRUXSYS VALUES ( 'MAXTRUK', '-.*2=<' )");

            // Runs the second data script after the settings rows. CreateTablesFromFile switches
            // to the database it is given, whatever the current catalog is.
            CreateTablesFromFile("MELTEREN_DATA", "DB_Data_D.txt");

            // Registers company code TX, which points at MELTEREN_TX_COMP. This runs on MELTEREN_DATA
            // before the next owner change moves the connection.
            ExecuteSql("insert into sy03 (sy03_code, sy03_name, sy03_db, sy03_stat, sy03_defc, sy03_defs, sy03_prtname, sy03_coun, sy03_prtstatcap, sy03_chginterest, sy03_curr, sy03_creditlimit, sy03_parsed, sy03_autosite, sy03_balo, sy03_billto, sy03_hwr) values ('TX', 'Melteren default company', 'MELTEREN_TX_COMP', 'AB', 0, 0, 0, 0, 1, 1, 1, 1, 0, 1, 0, 0, '111')");
            // The new login becomes the owner of the company database, and the connection moves
            // there before the company's second script runs.
            ChangeDBOwner("MELTEREN_TX_COMP", db.LoginName);
            CreateTablesFromFile("MELTEREN_TX_COMP","DB_Comp_D.txt");

            // The same owner change and second script are then applied to the logging database.
            ChangeDBOwner("MELTEREN_LOGGING", db.LoginName);
            CreateTablesFromFile("MELTEREN_LOGGING", "DB_Logging_D.txt");
        }
    }
}
