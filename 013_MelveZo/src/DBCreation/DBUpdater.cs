/*
 * Upgrades the data database, one company database and the logging database by running embedded
 * SQL scripts. It decides what to run by comparing the company's nine-digit sy03_dbversion with
 * three static three-digit versions, and by checking that the expected functions and stored
 * procedures exist. UpdateDB is the main entry point: it runs the needed scripts through
 * UpdateTablesFromFile and then stores the combined version for the company. Script batches run on
 * one shared SqlConnection, whose connection string each method replaces before opening. While a
 * script is read, each CREATE PROCEDURE gets a version comment and, unless the Windows domain
 * matches one of two names, WITH ENCRYPTION.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Reflection;
using System.IO;
using System.Data;
using MelveZo;
using MelveZo.MessageDialogs;
using MelveZo.StatusDialog;
using System.Windows.Forms;
using System.Management;

namespace MelveZo.DBCreation
{
    /// <summary>
    /// Brings MELTEREN_DATA, one company's MELTEREN_&lt;code&gt;_COMP and MELTEREN_LOGGING up to the versions
    /// below by running embedded scripts.
    /// </summary>
    public class DBUpdater
    {
        /// <summary>
        /// Lowest count of category-0 stored procedures a company database may have;
        /// isCorrectSPCounter returns false below it, which makes UpdateDB run the company scripts.
        /// </summary>
        public int counter_sp = 44; //<> in TB SP or Function, if change in future need correct this number 
        /// <summary>
        /// Built by the constructor for the data database. UpdateDB and UpdateTRUXDATA use it to
        /// read and write sy03.
        /// </summary>
        Database _m_dbData;
        /// <summary>
        /// Shared by the methods that open a connection themselves; each one sets the
        /// ConnectionString to its target database before opening.
        /// </summary>
        System.Data.SqlClient.SqlConnection DBConnection = new System.Data.SqlClient.SqlConnection();

        /// <summary>
        /// Carries state between lines in InsertEncryptionOnStoredProcedure: set on a CREATE
        /// PROCEDURE line and cleared once the AS line has been given its prefix.
        /// </summary>
        bool bStillInStoredProcedureScript;

        /// <summary>
        /// When true, procedures are created without WITH ENCRYPTION. UpdateDB and UpdateTRUXDATA
        /// set it from IsMelterenComputer.
        /// </summary>
        bool bMelterenComputer;

        //set db version here
        public static string _db_data_version = "219";
        /// <summary>
        /// The three versions are joined as data + company + logging, for example "219" + "579" +
        /// "057" = "219579057". That value is stored in sy03_dbversion and read back in
        /// three-character parts at offsets 0, 3 and 6.
        /// </summary>
        public static string _db_comp_version = "579";
        public static string _db_logging_version = "057";
        /// <summary>
        /// Written, with the joined versions, into the comment line added above each CREATE
        /// PROCEDURE.
        /// </summary>
        public static string sVersionNumber = "7.19.0017";
        public static string sAgreementVer = "1.0";

        public DBUpdater()
        {
            // The User static connection values must already be set when an updater is
            // constructed.
            _m_dbData = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA);
        }

        public bool UpdateDB(string sCompanyCode)
        {
            return UpdateDB(sCompanyCode, false);
        }

        /// <summary>
        /// Runs the reindex script against the company database. The result is that of
        /// UpdateTablesFromFile, which is true whenever it finishes without throwing.
        /// </summary>
        public bool ReindexDB(string sCompanyCode)
        {
            return UpdateTablesFromFile("MELTEREN_" + sCompanyCode + "_COMP", "DB_COMP_Reindex.txt");
        }

        /// <summary>
        /// Runs the data, company and logging updates that their conditions call for, in that
        /// order, and then stores the current joined version in the company's sy03 row. Any
        /// exception is shown in a dialog and gives false. bIgnoreDBVersion forces the company
        /// scripts to run but not the data or logging ones.
        /// </summary>
        public bool UpdateDB(string sCompanyCode, bool bIgnoreDBVersion)
        {
            try
            {
                using (LaunchStatus lsWindow = new LaunchStatus("Checking and updating the databases..."))
                {
                    Cursor.Current = Cursors.WaitCursor;
                    bool retVal = false;
                    // For example "219579057"; it is used both to detect a dev database and as the
                    // value written back.
                    string dbver = _db_data_version + _db_comp_version + _db_logging_version;
                    bool bIsDevDB = false;

                    //get db version from sy03	
                    DataTable tbDBVer = _m_dbData.GetDataSet("select * from sy03 where sy03_dbversion='" + dbver + "'", "sy03").Tables["sy03"];
                    // Any sy03 row already at the full current version counts, not only the row
                    // for sCompanyCode. A dev database skips the version-based data update and the
                    // logging update.
                    if (tbDBVer.Rows.Count > 0) bIsDevDB = true;   //dev database will not be updated

                    // A company code with no sy03 row makes Rows[0] below throw; the outer catch
                    // reports it and returns false.
                    DataTable tbSY03DBVer = _m_dbData.GetDataSet("select sy03_dbversion from sy03 where sy03_code='" + (sCompanyCode ?? "").Replace("'", "''") + "'", "sy03").Tables["sy03"];
                    string sCurrentDBVersion = "000000000";
                    // A null version becomes "000000000", so each part compares lower and every
                    // update whose dev-database test allows it runs.
                    if (tbSY03DBVer.Rows[0]["sy03_dbversion"] != DBNull.Value) sCurrentDBVersion = tbSY03DBVer.Rows[0]["sy03_dbversion"].ToString();
                    bMelterenComputer = IsMelterenComputer();

                    // With a stored "218579057", Substring(0,3) is "218" and 218 < 219, so the
                    // data script runs. Because of short-circuiting, isCorrectFNSP is checked only
                    // when the version test is false. A missing function or procedure triggers the
                    // update even on a dev database.
                    if (
                       //only if not a dev db and not an updated dataversion
                       (!bIsDevDB && Int32.Parse(sCurrentDBVersion.Substring(0, 3)) < Int32.Parse(_db_data_version)) ||
                       //or the data db does not have the right functions or stored procedures
                       !isCorrectFNSP("MELTEREN_DATA")
                        )
                    {
                        // retVal is overwritten by each later script, so the method returns the
                        // result of the last step that ran.
                        retVal = UpdateTablesFromFile("MELTEREN_DATA", "DB_Data_Update.txt");
                    }

                    //do update comp DB	
                    if (//only if not anupdated compversion in current company or updated dataversion
                       (Int32.Parse(sCurrentDBVersion.Substring(3, 3)) < Int32.Parse(_db_comp_version)) ||
                            //or the comp db is not the correct count
                       (!isCorrectSPCounter("MELTEREN_" + sCompanyCode + "_COMP")) ||
                            //or the comp db does not have right funcitons or storeproc
                        (!isCorrectFNSP("MELTEREN_" + sCompanyCode + "_COMP")) ||
                            //or we are updating outside the validation.
                        bIgnoreDBVersion
                        )
                    {
                        //Drop old apps tables
                        retVal = UpdateTablesFromFile("MELTEREN_" + sCompanyCode + "_COMP", "DropTables.txt");

                        // The trigger script runs only if the old trigger exists. It runs after
                        // the drop script and before the main company schema script.
                        retVal = UpdateCM03TriggerIfNeeded("MELTEREN_" + sCompanyCode + "_COMP", "TransTriggers.txt");
                        retVal = UpdateTablesFromFile("MELTEREN_" + sCompanyCode + "_COMP", "DB_Comp_Update6.txt");
                        // Runs after the schema script and before the function and procedure
                        // scripts.
                        retVal = UpdateForNationalAccontCompany("MELTEREN_" + sCompanyCode + "_COMP", sCompanyCode);

                        retVal = UpdateTablesFromFile("MELTEREN_" + sCompanyCode + "_COMP", "DB_Comp_Fn.txt");
                        retVal = UpdateTablesFromFile("MELTEREN_" + sCompanyCode + "_COMP", "DB_Comp_SP.txt");
                        retVal = UpdateTablesFromFile("MELTEREN_" + sCompanyCode + "_COMP", "DB_Comp_SP1.txt");
                        retVal = UpdateTablesFromFile("MELTEREN_" + sCompanyCode + "_COMP", "DB_Comp_SP_Billing.txt");
                        retVal = UpdateTablesFromFile("MELTEREN_" + sCompanyCode + "_COMP", "DB_Comp_Permanent.txt");

                        // The audit script is added only when User.bTBAudit is set, after all
                        // other company scripts.
                        if (User.bTBAudit)
                        {
                            retVal = UpdateTablesFromFile("MELTEREN_" + sCompanyCode + "_COMP", "TB_Audit.txt");
                        }
                    }

                    //do update logging db
                    if (//only if not a dev db and not an updated logversion
                       (!bIsDevDB && Int32.Parse(sCurrentDBVersion.Substring(6, 3)) < Int32.Parse(_db_logging_version))
                       )
                    {
                        // The logging database is updated only by the version test and never on a
                        // dev database.
                        retVal = UpdateTablesFromFile("MELTEREN_LOGGING", "DB_Logging_Update.txt");
                    }

                    // The full current version is written even when some updates were skipped, for
                    // example on a dev database, so the next call sees this company as current.
                    _m_dbData.ExcuteSqlNonQuery("update sy03 set sy03_dbversion='" + dbver +
                    "' where sy03_code='" + (sCompanyCode ?? "").Replace("'", "''") + "'");

                    Cursor.Current = Cursors.Default;
                    return retVal;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a bad version string for Int32.Parse or a missing sy03
                // row, ends here with false.
                TxMessageDialog.Show("The database updates can not be completed!" + ex.ToString(), "Database Update");
                return false;
            }
        }

        /// <summary>
        /// Runs one parameterized batch in the company database. The batch does anything only when
        /// this company's sy03 row has sy03_nat = 0. It then nulls DM05B_ARATEID values that have
        /// no matching CM19 row and adds FK_DM05B_CM19 if no foreign key of that name exists on
        /// DM05B. Clearing the orphan values first lets the ALTER TABLE pass SQL Server's check of
        /// existing rows.
        /// </summary>
        public bool UpdateForNationalAccontCompany(string sSqlDataBaseName, string sCompCode)
        {
            //For 9.2.0009
            //Step 1: Delete all link to CM19 in DM05B
            //Step 2: Remove FK_DM05B_CM19
            //Step 3: Add FK_DM05B_CM19
            //overall each comp may have same sy03 (same RATE ID)
            string sql =
            @"
if exists (select * from melteren_data.dbo.sy03 where sy03_code=@compCode and sy03_nat=0)
begin 
    update dm05b set dm05b_arateid=null from dm05b left outer join cm19 on cm19_id = dm05b_arateid where cm19_id is null

    if NOT exists (select * from sysobjects inner join (select name as parentname, id as parentid from sysobjects) parent on sysobjects.parent_obj=parent.parentid where name='FK_DM05B_CM19' AND xtype='F' and parent.parentname='DM05B')
    begin
	    ALTER TABLE [dbo].[DM05B] ADD 
		    CONSTRAINT [FK_DM05B_CM19] FOREIGN KEY 
		    (
			    [DM05B_ARATEID]
		    ) REFERENCES [dbo].[CM19] (
			    [CM19_ID]
		    )
    end
end
";
            this.DBConnection.ConnectionString = new Database(User.strServer, User.strUserId, User.strPassWord, sSqlDataBaseName).GetConnection().ConnectionString;

            this.DBConnection.Open();
            this.DBConnection.ChangeDatabase(sSqlDataBaseName);

            SqlCommand DBCommand = this.DBConnection.CreateCommand();
            // 3600 seconds gives the batch up to one hour.
            DBCommand.CommandTimeout = 3600;
            DBCommand.CommandText = sql;
            // Passed as a parameter; a null code becomes "", which matches no sy03 row, so the
            // batch changes nothing.
            DBCommand.Parameters.AddWithValue("@compCode", sCompCode ?? "");

            try
            {
                DBCommand.ExecuteNonQuery();
                DBCommand.CommandText = "";
                this.DBConnection.Close();
            }
            catch (Exception e)
            {
                // The failure is shown, the connection is closed and false is returned, while the
                // success path returns true.
                TxMessageDialog.Show("Company Database update failed.\n" + e.ToString());
                DBCommand.CommandText = "";
                this.DBConnection.Close();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the data, data function and data procedure scripts only when no sy03 row has a
        /// version starting with the current data version, for example LIKE '219%'. It does not
        /// write any version back. The result is that of the last script, or false when nothing
        /// runs.
        /// </summary>
        public bool UpdateTRUXDATA()
        {
            bool retVal = false;
            string dbver = _db_data_version + _db_comp_version + _db_logging_version;

            //get db version from sy03	
            string strSQL = "select count(sy03_dbversion) from sy03 where sy03_dbversion " +
                            "like '" + _db_data_version + "%'";
            // SQL Server's count returns int, so the boxed value casts straight to int.
            int iCount = (int)_m_dbData.ExecuteScalar(strSQL);

            if (iCount == 0)
            {
                // Set before the scripts run, so UpdateTablesFromFile knows whether to add
                // encryption.
                bMelterenComputer = IsMelterenComputer();

                retVal = UpdateTablesFromFile("MELTEREN_DATA", "DB_Data_Update.txt");
                retVal = UpdateTablesFromFile("MELTEREN_DATA", "DB_Data_Fn.txt");
                retVal = UpdateTablesFromFile("MELTEREN_DATA", "DB_Data_SP.txt");

            }
            return retVal;
        }

        private string InsertEncryptionOnStoredProcedure(string s)
        {
            if (s.TrimStart().ToUpper().IndexOf("CREATE PROCEDURE") >= 0)
            {
                bStillInStoredProcedureScript = true;
                return s;
            }

            if (bStillInStoredProcedureScript)
            {
                string sTmp = "";
                sTmp = s;

                // Parameter lines return early, so the flag stays set until the AS line is
                // reached.
                if (sTmp.TrimStart().IndexOf("@") == 0)
                {
                    bStillInStoredProcedureScript = true;
                    return s;
                }

                // When AS sits on the CREATE PROCEDURE line itself, the flag stays set and the
                // prefix goes on the next line that starts with these two letters.
                if (sTmp.TrimStart().ToUpper().IndexOf("AS") == 0)
                {
                    string sReturn = "WITH ENCRYPTION \n" + s;
                    bStillInStoredProcedureScript = false;
                    return sReturn;
                }
            }
            return s;
        }

        /// <summary>
        /// True when User.NTDomain, trimmed and upper-cased, contains either of two fixed domain
        /// names. UpdateTablesFromFile then leaves procedures unencrypted.
        /// </summary>
        private bool IsMelterenComputer()
        {
            if (User.NTDomain.Trim().ToUpper().IndexOf("TRXDOMAIN") > -1 == true ||
                User.NTDomain.Trim().ToUpper().IndexOf("SYNOLIO") > -1 == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Runs the script only when a trigger named INSERT_CM03TR_TRIG exists in the database; the
        /// method returns true either way.
        /// </summary>
        public bool UpdateCM03TriggerIfNeeded(string sSqlDataBaseName, string sqlFileName)
        {
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, sSqlDataBaseName);

            if (Int32.Parse(db.ExcuteScalar("SELECT count(*) FROM sysobjects WHERE name = 'INSERT_CM03TR_TRIG' AND type = 'TR'").ToString()) > 0)
            {
                UpdateTablesFromFile(sSqlDataBaseName, sqlFileName);
            }

            return true;
        }

        /// <summary>
        /// Runs an embedded script against sSqlDataBaseName in batches split at GO lines. GO is
        /// matched after trimming and in any case, and each batch may run for up to an hour. Before
        /// each line is added, it may get WITH ENCRYPTION and the version comment. Failing batches
        /// are shown in a dialog and dropped. Text after the last GO is never run, and true is
        /// returned whenever the loop finishes.
        /// </summary>
        public bool UpdateTablesFromFile(string sSqlDataBaseName, string sqlFileName)
        {
            this.DBConnection.ConnectionString = new Database(User.strServer, User.strUserId, User.strPassWord, sSqlDataBaseName).GetConnection().ConnectionString;

            this.DBConnection.Open();
            this.DBConnection.ChangeDatabase(sSqlDataBaseName);

            System.Data.SqlClient.SqlCommand DBCommand = this.DBConnection.CreateCommand();
            DBCommand.CommandTimeout = 3600;

            Assembly ThisExe;
            ThisExe = System.Reflection.Assembly.GetExecutingAssembly();
            // The resource name is the assembly name plus ".DBCreation." plus the file name, as in
            // the installer.
            StreamReader file = new StreamReader(ThisExe.GetManifestResourceStream(ThisExe.GetName().Name + ".DBCreation." + sqlFileName));

            string line = "";

            while (line != null)
            {
                try
                {
                    line = file.ReadLine();
                }
                catch (Exception ex)
                {
                    TxMessageDialog.Show("The process failed: {0}", ex.ToString());
                }
                if (line != null)
                {
                    if (line.ToUpper().Trim() != "GO")
                    {
                        // bMelterenComputer keeps its last value, so calls made before UpdateDB or
                        // UpdateTRUXDATA set it use the default false and encrypt.
                        if (!bMelterenComputer)
                        {
                            // Encryption is applied first; InsertEncryptionOnStoredProcedure
                            // returns a CREATE PROCEDURE line unchanged, so the check below still
                            // sees it.
                            line = InsertEncryptionOnStoredProcedure(line);
                        }

                        //write the version number in the stored procedures
                        if (line.TrimStart().ToUpper().IndexOf("CREATE PROCEDURE") == 0)  //casue we need use for dev number ATL,TEC...
                            line = "-- Melteren 7 version number is " + sVersionNumber + "(" + _db_data_version + _db_comp_version + _db_logging_version + ") \n" + line;
                        
                        // Lines are joined with " \n", so each batch starts with that separator.
                        DBCommand.CommandText = DBCommand.CommandText + " \n" + line;
                    }
                    else
                    {
                        try
                        {
                            DBCommand.ExecuteNonQuery();
                            // Clearing the text stops a batch that has run from being sent again
                            // with the next batch.
                            DBCommand.CommandText = "";
                        }
                        catch (Exception e)
                        {
                            TxMessageDialog.Show("Company Database update failed.\n" + e.ToString());
                            DBCommand.CommandText = "";

                        }
                    }
                }
            }
            file.Close();
            this.DBConnection.Close();
            return true;
        }

        /// <summary>
        /// Compare a counter in TB SP or Function to a correct number
        /// </summary>
        /// <param name="sSqlDataBaseName"></param>
        /// <returns></returns>
        private bool isCorrectSPCounter(string sSqlDataBaseName)
        {
            this.DBConnection.ConnectionString = new Database(User.strServer, User.strUserId, User.strPassWord, sSqlDataBaseName).GetConnection().ConnectionString;

            this.DBConnection.Open();
            this.DBConnection.ChangeDatabase(sSqlDataBaseName);

            System.Data.SqlClient.SqlCommand DBCommand = this.DBConnection.CreateCommand();

            DBCommand.CommandText = ("select count(*) from dbo.sysobjects where OBJECTPROPERTY(id, N'IsProcedure') = 1 and category=0"); //category = 0 melteren table. category != 0 other table

            int spCounter = (int)DBCommand.ExecuteScalar();
            this.DBConnection.Close();

            // With counter_sp at 44, a database holding 43 such procedures gives false and the
            // company scripts run.
            if (spCounter < this.counter_sp) return false;
            else return true;
        }

        /// <summary>
        /// Compare function and stored pro in TB db with Function txt file
        /// </summary>
        /// <param name="sSqlDataBaseName"></param>
        /// <returns></returns>
        private bool isCorrectFNSP(string sSqlDataBaseName)
        {
            int totalFNSP = 0;
            string strFNSP = "";

            this.DBConnection.ConnectionString = new Database(User.strServer, User.strUserId, User.strPassWord, sSqlDataBaseName).GetConnection().ConnectionString;
            this.DBConnection.Open();
            this.DBConnection.ChangeDatabase(sSqlDataBaseName);

            System.Data.SqlClient.SqlCommand DBCommand = this.DBConnection.CreateCommand();

            //get total number of Function and Stored procedure
            if (sSqlDataBaseName.ToUpper().Contains("_COMP"))
            {
                GetFNSPInfo(ref totalFNSP, ref strFNSP, "DB_Comp_Fn.txt");
                GetFNSPInfo(ref totalFNSP, ref strFNSP, "DB_Comp_SP.txt");
                GetFNSPInfo(ref totalFNSP, ref strFNSP, "DB_Comp_SP1.txt");
            }
            else
            {
                GetFNSPInfo(ref totalFNSP, ref strFNSP, "DB_Data_Fn.txt");
                GetFNSPInfo(ref totalFNSP, ref strFNSP, "DB_Data_SP.txt");
            }
            // Removes the trailing comma, so "'a','b'," becomes "'a','b'" for the IN list.
            strFNSP = strFNSP.TrimEnd(new char[] { ',' });
            DBCommand.CommandText = ("select count(distinct name) from dbo.sysobjects where name in (" + strFNSP + ")");

            int fnspCounter = (int)DBCommand.ExecuteScalar();
            this.DBConnection.Close();

            // Only equal counts pass. If the scripts define 30 names and 29 are found in
            // sysobjects, the result is false and UpdateDB runs the updates.
            if (fnspCounter == totalFNSP) return true;
            else return false;
        }

        /// <summary>
        /// Scans an embedded script for lines containing "create procedure" or "create function" in
        /// any case. It pulls out the lower-cased object name and adds it to strFNSP as "'name',"
        /// while counting it in totalFNSP. The ref values build up across calls, so one pair of
        /// variables collects the names from several files.
        /// </summary>
        private void GetFNSPInfo(ref int totalFNSP, ref string strFNSP, string FileName)
        {
            Assembly ThisExe;
            ThisExe = System.Reflection.Assembly.GetExecutingAssembly();
            StreamReader file = new StreamReader(ThisExe.GetManifestResourceStream(ThisExe.GetName().Name + ".DBCreation." + FileName));

            string line = "";

            while (line != null)
            {
                try
                {
                    line = file.ReadLine();
                }
                catch (Exception ex)
                {
                    TxMessageDialog.Show("The process failed: {0}", ex.ToString());
                }

                if (line != null)
                {
                    if (line.ToLower().Contains("create procedure") || line.ToLower().Contains("create function"))
                    {
                        int p = 0;
                        if (line.Contains("(")) p = line.IndexOf('(');
                        // With no "(", p is 0 and the cut moves to the first @. With a "(", the
                        // cut moves to @ only if @ comes first. For "CREATE FUNCTION dbo.fnX (@a
                        // int)" the cut stays at "(", and for "CREATE PROCEDURE [dbo].[GetRate]
                        // @id int" it moves to @.
                        if ((p > 0 && line.IndexOf('@') < p && line.IndexOf('@') > 0) || p == 0)
                            p = line.IndexOf('@');

                        if (p > 0) line = line.Substring(0, p).Trim();

                        // Both examples above come out as "fnx" and "getrate": the keywords, dbo,
                        // brackets, dots and a trailing " as" are removed.
                        string name = line.ToLower().Replace("create procedure", "").Replace("create function", "").Replace("dbo", "").Replace("[", "").Replace("]", "").Replace(".", "").Replace(" as", "").Trim();
                        // A name already in the list is not added or counted again, so totalFNSP
                        // counts each name once across all files scanned.
                        if (!strFNSP.Contains(name))
                        {
                            totalFNSP = totalFNSP + 1;
                            strFNSP = strFNSP + "'" + name + "',";
                        }
                    }
                }
            }
            file.Close();
        }
    }
}
