/*
 * Builds SQL Server statements and reads transfer files for moving table data between databases.
 * Catalog queries supply foreign keys, primary keys and identity columns, which are applied to
 * DataTables; DataRows are then turned into INSERT, UPDATE and DELETE text whose WHERE clauses
 * depend on those keys. A per-row action column (dbAction) travels with the data but is left out
 * of the generated column lists. CM03/CM03TR has its own read and bookkeeping path with
 * per-facility tracking columns, and ACCTOTALS and TRUXSYS are loaded by dedicated queries. The
 * remaining helpers locate the TRANIN/TRANOUT folders, list and deserialize transfer files, and
 * compare rows to build change sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Globalization;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;
using MelveZo;
using MelveZo.Serializer;
using MelveZo.TxLogging;
using MelveZo.MessageDialogs;

namespace TxObjects.Scaling
{
    /// <summary>
    /// Instance members query through the Database held in _db. Static members either take a
    /// Database argument or open their own from the User settings, so they can run without an
    /// instance.
    /// </summary>
    public class TxMergeHelper
    {
        /// <summary>
        /// Name of the column carrying each row's action code. The SQL builders leave it out of
        /// their column lists, GetTablePrimaryKeys treats its presence as the sign to key on
        /// CM03_CUST, and AddCompareRow fills it; the CM03TR queries compare it against 'I'.
        /// </summary>
        private const string _ACTION_COLUMN = "dbAction";
        /// <summary>
        /// Folder suffixes appended after \COMP_&lt;company&gt; under the current directory: TRANIN
        /// for files to merge and TRANOUT for files being produced.
        /// </summary>
        private const string _sTranINDir = "\\TRANIN\\";
        private const string _sTranOutDir = "\\TRANOUT\\";
       
        /// <summary>
        /// Connection used by every instance method; a constructor sets it and nothing replaces it
        /// afterwards.
        /// </summary>
        private Database _db;

        /// <summary>
        /// Connects to the COMP database with the credentials held in User, the same target that
        /// _GetDbComp builds.
        /// </summary>
        public TxMergeHelper()
        {
            _db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
        }

        /// <summary>
        /// Reuses a caller's Database, so the instance queries run on that connection, whichever
        /// database it points at.
        /// </summary>
        public TxMergeHelper(Database db)
        {
            _db = db;
        }

        /// <summary>
        /// Returns one row per foreign-key column pair that touches tableName in either direction,
        /// together with ready-made ALTER TABLE strings. The first half of the UNION finds keys
        /// declared on tableName itself (Relationship 'P', where ParentTable is the table it points
        /// to). The second half finds keys on other tables that point at tableName (Relationship
        /// 'C', where ChildTable is the referencing table). The four string columns start as
        /// placeholders and are filled in the loop below.
        /// </summary>
        public DataView GetForeignKeyInfo(string tableName)
        {
            StringBuilder strSql = new StringBuilder("select so.name ConstraintName,");
            strSql.Append(" a.name ChildTable, o.name ParentTable,");
            strSql.Append(" fcol.name CT_ForeignKeyColumn, rcol.name PT_PrimaryKeyColumn, 'P' as Relationship, ' ' as DropString, ' ' as AddString, '' as EnableConstraint, '' as DisableConstraint ");
            strSql.Append(" from sysforeignkeys fk inner join (select sysobjects.name, sysobjects.id ");
            strSql.Append(" from sysobjects where ");
            strSql.Append(" sysobjects.name = '");
            // sysobjects stores names without brackets, so the bracketed reserved word [USER] is
            // stripped to USER before the lookup. Any other name is used as given, with its single
            // quotes doubled.
            if (tableName.Equals("[USER]", StringComparison.OrdinalIgnoreCase))
            {
                string _tmp1 = tableName.TrimStart(new char[] {'['});
                tableName = _tmp1.TrimEnd(new char[] {']'});
            }
            strSql.Append(tableName.Replace("'", "''"));
            strSql.Append("') a on fk.fkeyid = a.id ");
            // Alias b re-reads the referenced object so that rcol is tied to the referenced
            // table's columns, while fcol is tied to the referencing table through a.
            strSql.Append("inner join (select sysobjects.name, sysobjects.id  from sysobjects ) b on fk.rkeyid = b.id ");
            strSql.Append(" inner join sysobjects so on so.id = fk.constid ");
            strSql.Append(" inner join sysobjects o on fk.rkeyid= o.id ");
            strSql.Append(" inner join syscolumns fcol on fcol.colid=fk.fkey ");
            strSql.Append(" inner join syscolumns rcol on rcol.colid=fk.rkey ");
            strSql.Append(" where fcol.id = a.id and rcol.id = b.id ");
            strSql.Append(" UNION ALL ");
            strSql.Append(" select so.name ConstraintName,");
            strSql.Append(" o.name ChildTable, a.name ParentTable,");
            strSql.Append(" fcol.name CT_ForeignKeyColumn, rcol.name PT_PrimaryKeyColumn, 'C' as Relationship, ' ' as DropString, ' ' as AddString, '' as EnableConstraint, '' as DisableConstraint ");
            strSql.Append(" from sysforeignkeys fk inner join (select sysobjects.name, sysobjects.id ");
            strSql.Append(" from sysobjects where ");
            strSql.Append(" sysobjects.name = '");
            if (tableName.Equals("[USER]", StringComparison.OrdinalIgnoreCase))
            {
                string _tmp1 = tableName.TrimStart(new char[] { '[' });
                tableName = _tmp1.TrimEnd(new char[] { ']' });
            }
            strSql.Append(tableName.Replace("'", "''"));
            // Here the table is matched on the referenced side (rkeyid), so these rows describe
            // tables that depend on it.
            strSql.Append("') a on fk.rkeyid = a.id ");
            strSql.Append("inner join (select sysobjects.name, sysobjects.id  from sysobjects ) b on fk.rkeyid = b.id ");
            strSql.Append(" inner join sysobjects so on so.id = fk.constid ");
            strSql.Append(" inner join sysobjects o on fk.fkeyid= o.id ");
            strSql.Append(" inner join syscolumns fcol on fcol.colid=fk.fkey ");
            strSql.Append(" inner join syscolumns rcol on rcol.colid=fk.rkey ");
            strSql.Append(" where fcol.id = fk.fkeyid and rcol.id = b.id ");

            // The DataTable behind this view gains the four script strings and keeps the catalog
            // columns, so each row carries both the names and the statements built from them.
            DataView dvFKInfo = _db.GetDataView(strSql.ToString(), "FKINFO");

            // Each row is written back by position. Every builder receives the child table because
            // a foreign-key constraint belongs to the referencing table. Example: child T1 with
            // constraint FK1 gives ' ALTER TABLE [dbo].[T1] NOCHECK CONSTRAINT [FK1] '.
            for (int icntr = 0; icntr < dvFKInfo.Count; icntr++)
            {
                dvFKInfo.Table.Rows[icntr]["DisableConstraint"] = _BuildDisableConstraint(dvFKInfo[icntr]["ChildTable"].ToString(),
                                                                                       dvFKInfo[icntr]["ConstraintName"].ToString());
                dvFKInfo.Table.Rows[icntr]["EnableConstraint"] = _BuildEnableConstraint(dvFKInfo[icntr]["ChildTable"].ToString(),
                                                                                   dvFKInfo[icntr]["ConstraintName"].ToString());
                dvFKInfo.Table.Rows[icntr]["DropString"] = _BuildDropConstraint(dvFKInfo[icntr]["ChildTable"].ToString(),
                                                                                dvFKInfo[icntr]["ConstraintName"].ToString());
                // AddString rebuilds the key from this row's one column pair, pointing the child's
                // column at the parent's column.
                dvFKInfo.Table.Rows[icntr]["AddString"] = _BuildAddConstraint(dvFKInfo[icntr]["ConstraintName"].ToString(),
                                                                              dvFKInfo[icntr]["ChildTable"].ToString(),
                                                                              dvFKInfo[icntr]["CT_ForeignKeyColumn"].ToString(),
                                                                              dvFKInfo[icntr]["ParentTable"].ToString(),
                                                                              dvFKInfo[icntr]["PT_PrimaryKeyColumn"].ToString());
            }

            return dvFKInfo;
        }

        /// <summary>
        /// NOCHECK keeps the constraint defined but stops it from checking rows written afterwards.
        /// Names are placed between brackets exactly as read from the catalog.
        /// </summary>
        private string _BuildDisableConstraint(string tableName, string constraintName)
        {
            StringBuilder strSql = new StringBuilder(" ALTER TABLE [dbo].[");
            strSql.Append(tableName);
            strSql.Append("] NOCHECK CONSTRAINT [");
            strSql.Append(constraintName);
            strSql.Append("] ");
            return strSql.ToString();
        }

        /// <summary>
        /// CHECK CONSTRAINT turns checking back on for later writes. In this form it does not
        /// re-validate rows that were loaded while the constraint was off.
        /// </summary>
        private string _BuildEnableConstraint(string tableName, string constraintName)
        {
            StringBuilder strSql = new StringBuilder(" ALTER TABLE [dbo].[");
            strSql.Append(tableName);
            strSql.Append("] CHECK CONSTRAINT [");
            strSql.Append(constraintName);
            strSql.Append("] ");
            return strSql.ToString();
        }

        /// <summary>
        /// Removes the constraint entirely. The AddString of the same row recreates it.
        /// </summary>
        private string _BuildDropConstraint(string tableName, string constraintName)
        {
            StringBuilder strSql = new StringBuilder(" ALTER TABLE [dbo].[");
            strSql.Append(tableName);
            strSql.Append("] DROP CONSTRAINT [");
            strSql.Append(constraintName);
            strSql.Append("] ");
            return strSql.ToString();
        }

        /// <summary>
        /// Example: ('FK1','T1','P_ID','P','ID') gives ' ALTER TABLE [dbo].[T1] ADD CONSTRAINT
        /// [FK1] FOREIGN KEY ([P_ID]) REFERENCES [dbo].[P] ([ID]) '.
        /// </summary>
        private string _BuildAddConstraint(string constraintName,
                                           string referencingTableName, 
                                           string referencingColumn,
                                           string referencedTableName, 
                                           string referencedColumn)
        {
            StringBuilder strSql = new StringBuilder(" ALTER TABLE [dbo].[");
            strSql.Append(referencingTableName);
            strSql.Append("] ADD CONSTRAINT [");
            strSql.Append(constraintName);
            strSql.Append("] FOREIGN KEY ([");
            strSql.Append(referencingColumn);
            strSql.Append("]) REFERENCES [dbo].[");
            strSql.Append(referencedTableName);
            strSql.Append("] ([");
            strSql.Append(referencedColumn);
            strSql.Append("]) ");
            return strSql.ToString();
        }

        /// <summary>
        /// Copies the table's primary key from the database into dt.PrimaryKey, which
        /// GetTablePrimaryKeys then prefers. Two kinds of table are returned untouched: trigger
        /// tables that carry CM03TR_ID, and CC02_TMP. Their key therefore comes from
        /// GetTablePrimaryKeys' fallback rules.
        /// </summary>
        public void SetPrimaryKey(DataTable dt)
        {
            if ((IsTriggerTable(dt.TableName) && dt.Columns.Contains("CM03TR_ID")) 
                || dt.TableName == "CC02_TMP")
            {
                return;
            }

            // The name goes into a T-SQL variable so the INFORMATION_SCHEMA query below compares
            // against a single value. [USER] loses its brackets as in GetForeignKeyInfo.
            StringBuilder strSql = new StringBuilder("declare @TableName varchar(128)");

            if (dt.TableName.Equals("[USER]", StringComparison.OrdinalIgnoreCase))
            {
                string _tmp1 = dt.TableName.TrimStart(new char[] { '[' });
                strSql.Append(" select @TableName = '" + _tmp1.TrimEnd(new char[] { ']' }) + "'");
            }
            else
            {
                strSql.Append(" select @TableName = '" + dt.TableName.Replace("'", "''") + "'");
            }

            // Declared primary-key columns come from TABLE_CONSTRAINTS joined to KEY_COLUMN_USAGE
            // on table and constraint name. A composite key returns one row per column.
            strSql.Append(" select c.COLUMN_NAME AS PKEY ");
            strSql.Append(" from INFORMATION_SCHEMA.TABLE_CONSTRAINTS pk ,");
            strSql.Append(" INFORMATION_SCHEMA.KEY_COLUMN_USAGE c ");
            strSql.Append(" where pk.TABLE_NAME = @TableName ");
            strSql.Append(" and CONSTRAINT_TYPE = 'PRIMARY KEY' ");
            strSql.Append(" and c.TABLE_NAME = pk.TABLE_NAME ");
            strSql.Append(" and c.CONSTRAINT_NAME = pk.CONSTRAINT_NAME ");

            DataView dvPKInfo = _db.GetDataView(strSql.ToString(), "PKINFO");

            // When no declared primary key is found, columns whose syscolumns status equals 0x80
            // are used instead. This fallback query uses dt.TableName unchanged, so [USER] keeps
            // its brackets here.
            if (dvPKInfo.Count == 0)
            {
                strSql = new StringBuilder();
                strSql.Append(" select sc.name  as PKEY ");
                strSql.Append(" from syscolumns as sc inner join ");
                strSql.Append(" sysobjects as so on sc.id = so.id ");
                strSql.Append(" where so.name = '" + dt.TableName.Replace("'", "''") + "' and sc.status = 0x80 ");

                dvPKInfo = _db.GetDataView(strSql.ToString(), "PKINFO");
            }

            // Each returned name is looked up in dt by name. A name that dt does not contain gives
            // a null entry in the array.
            if (dvPKInfo.Count > 0)
            {
                DataColumn[] primarykeys = new DataColumn[dvPKInfo.Count];
                for (int k = 0; k < dvPKInfo.Count; k++)
                {
                    primarykeys[k] = dt.Columns[dvPKInfo[k]["PKEY"].ToString()];
                }

                // A failed assignment, for example key values that repeat among rows already
                // loaded, is logged and swallowed. dt then keeps whatever key it had before.
                try
                {
                    dt.PrimaryKey = primarykeys;
                }
                catch (Exception ex)
                {
                    string msg = "An error occurred in SetPrimaryKey: "
                    + "Table name= " + dt.TableName
                    + ", keys=" + primarykeys[0].ColumnName;

                    TxLog.WriteEventLog(TxLog.LogTypes.Error, (msg + "\r\n" + ex.Message));
                }
            }
        }

        /// <summary>
        /// Marks at most one column of dt as AutoIncrement: the first one whose COLUMNPROPERTY
        /// IsIdentity reports 1. It costs one scalar query per column until that column is found.
        /// </summary>
        public void SetAutoIncrementProperty(DataTable dt)
        {
            // iStatus survives between iterations. A column whose query returns null or DBNull
            // keeps the previous value, and that value cannot be 1 because the loop stops at the
            // first 1.
            int iStatus = -1;

            for (int k = 0; k < dt.Columns.Count; k++)
            {
                StringBuilder strSql = new StringBuilder("SELECT COLUMNPROPERTY( OBJECT_ID('");
                strSql.Append(dt.TableName.Replace("'", "''"));
                strSql.Append("'),'");
                strSql.Append(dt.Columns[k].ColumnName.Replace("'", "''"));
                strSql.Append("','IsIdentity')");

                // COLUMNPROPERTY returns 1 for an identity column, 0 for any other column, and
                // NULL when the table or column cannot be resolved.
                object o = _db.ExecuteScalar(strSql.ToString());

                if (o != null && o != DBNull.Value)
                {
                    iStatus = int.Parse(o.ToString());
                }

                if (iStatus == 1)
                {
                    dt.Columns[k].AutoIncrement = true;
                    break;
                }
            }
        }

        /// <summary>
        /// True when any column is flagged AutoIncrement. The insert builders use the same flag to
        /// drop identity columns unless identity insert is requested.
        /// </summary>
        public static bool IsTableAutoIncrement(DataTable dt)
        {
            bool isAuto = false;

            foreach (DataColumn column in dt.Columns)
            {
                if (column.AutoIncrement)
                {
                    isAuto = true;
                    break;
                }
            }

            return isAuto;
        }

        /// <summary>
        /// Maps CM03, in any case and ignoring surrounding spaces, to CM03TR. Every other name,
        /// including CM03TR itself, comes back unchanged and untrimmed.
        /// </summary>
        public static string GetTableNameIfTriggerUsed(string tableName)
        {
            if (tableName.Trim().ToUpper() == "CM03")
            { return "CM03TR"; }
            else
                return tableName;
        }

        /// <summary>
        /// Loads pending CM03TR rows into ds under tableName; any name other than CM03 or CM03TR
        /// loads nothing. With online false it takes each customer's newest row that has no file
        /// name yet. With online true it takes the newest row per customer and action among rows
        /// with no facility list. It then adds, for each facility in the comma-separated list, rows
        /// whose cm03tr_mfcty text does not contain that facility.
        /// </summary>
        public static void GetTriggerTableIntoDataSet(ref DataSet ds, string tableName, string fileName, Database dbComp, bool online, string facility)
        { 
            StringBuilder strSql = new StringBuilder();

            bool buypass = online;

            if (tableName.Trim().ToUpper() == "CM03TR" || tableName.Trim().ToUpper() == "CM03")
            {
                // A derived table finds each customer's newest cm03tr_date among rows without a
                // file name, then joins back to fetch those full rows. Two rows sharing that exact
                // time are both returned.
                if (!buypass) //for CSS branch. No sending Ticket OR No Oline Facility yet.
                {
                    strSql.Append(" select cc.* from (select cm03_cust as cust, max(cm03tr_date) as maxdate ");
                    strSql.Append(" from cm03tr where cm03tr_filename is null group by cm03_cust) as zz ");
                    strSql.Append(" inner join cm03tr cc on cc.cm03_cust = zz.cust ");
                    strSql.Append(" and cc.cm03tr_date = zz.maxdate ");
                    strSql.Append(" and cm03tr_filename is null ");
                    strSql.Append(" order by cm03tr_id ");
                }
                else
                {
                    // Grouping by dbaction as well returns one newest row per customer for each
                    // action code, so an insert and a later update of the same customer both come
                    // through.
                    strSql.Append(" select cc.* from (select cm03_cust as cust, max(cm03tr_date) as maxdate, dbaction ");
                    strSql.Append(" from cm03tr where isnull(cm03tr_fcty,'') = ''  group by cm03_cust, dbaction) as zz ");
                    strSql.Append(" inner join cm03tr cc on cc.cm03_cust = zz.cust ");
                    strSql.Append(" and cc.cm03tr_date = zz.maxdate ");
                    strSql.Append(" and cc.dbAction = zz.dbAction ");
                    strSql.Append(" and isnull(cm03tr_fcty,'') = '' "); // for offline facility.
                    // Each facility adds two more UNION ALL branches. An empty facility string
                    // splits into one empty entry, which produces NOT LIKE '%%'. Because isnull
                    // makes the text non-null, no row satisfies that test, and those branches add
                    // nothing.
                    string[] sNeedSendingFacilty = facility.Split(',');
                    foreach (string activeFacilty in sNeedSendingFacilty) 
                    {
                        // get facilty that didn't send and is different with current sender need to send.
                        strSql.Append(" union all ");
                        // The first branch returns every insert ('I') row whose facility list
                        // lacks this facility, not just the newest one, so the whole insert
                        // history reaches that facility.
                        strSql.Append(" select cc.* from (select cm03_cust as cust ");
                        strSql.Append(" from cm03tr where isnull(cm03tr_fcty,'') <> '' and isnull(cm03tr_mfcty,'') NOT LIKE '%" + activeFacilty + "%' ");
                        strSql.Append(" group by cm03_cust ) as zz "); 
                        strSql.Append(" inner join cm03tr cc on cc.cm03_cust = zz.cust ");
                        strSql.Append(" and dbAction = 'I' and isnull(cm03tr_fcty,'') <> '' and isnull(cm03tr_mfcty,'') NOT LIKE '%" + activeFacilty + "%'");
                        // get facilty that didn't send and is not in the same facilty currently.
                        strSql.Append(" union all ");
                        // The second branch takes the newest date over all rows lacking this
                        // facility and keeps only the non-insert rows at that date. A customer
                        // whose newest such row is an insert therefore contributes nothing here.
                        strSql.Append(" select cc.* from (select cm03_cust as cust, max(cm03tr_date) as maxdate ");
                        strSql.Append(" from cm03tr where isnull(cm03tr_fcty,'') <> '' and isnull(cm03tr_mfcty,'') NOT LIKE '%" + activeFacilty + "%' group by cm03_cust) as zz ");
                        strSql.Append(" inner join cm03tr cc on cc.cm03_cust = zz.cust ");
                        strSql.Append(" and cc.cm03tr_date = zz.maxdate ");
                        strSql.Append(" and dbAction <> 'I' and isnull(cm03tr_fcty,'') <> '' and isnull(cm03tr_mfcty,'') NOT LIKE '%" + activeFacilty + "%'");
                    }
                    
                    // The ORDER BY applies to the whole UNION result, so rows come back in
                    // cm03tr_id order across all branches.
                    strSql.Append(" order by cm03tr_id ");
                }

                // The assembled query runs against dbComp, and its result is added to ds as
                // tableName.
                dbComp.GetTableIntoDataSet(ref ds, tableName, strSql.ToString());
            }
        }

        /// <summary>
        /// Records that the CM03TR rows in dt have been sent, then strips the tracking columns from
        /// dt. Offline, rows are stamped with fileName. Online, untouched rows first receive the
        /// full facility list, and the sending facility is then recorded in cm03tr_dfcty. dt must
        /// contain cm03_cust, cm03tr_date and all six cm03tr_ columns removed at the end, because
        /// DataColumnCollection.Remove throws for a name it does not hold.
        /// </summary>
        public static void UpdateCM03TR(Database dbComp, DataTable dt, string fileName, bool online, string facility)
        {
            string strCurrentFacility = facility;
            StringBuilder strSql = new StringBuilder();
            
            // Joins every WeighIT facility's FacilityForDB with commas; values A and B give 'A,B'.
            // With no facilities the string stays empty.
            TxFacilityCollection AllFacilities = TxFacilityCollection.GetAllFacilities(TxFacility.FacilityType.WeighIT);
            string sAllFacilityForDB = "";
            for (int i = 0; i < AllFacilities.Count; i++)
            {
                if (sAllFacilityForDB == "")
                {
                    sAllFacilityForDB = AllFacilities[i].FacilityForDB;
                }
                else
                {
                    sAllFacilityForDB += "," + AllFacilities[i].FacilityForDB;
                }
            }
            
            // Online, every row with an empty facility list receives the full list in a single
            // statement, which runs before the per-row updates.
            if (online) //offline facility is empty, only need to update once.
            {
                strSql.Append(" update cm03tr set cm03tr_fcty = '" + sAllFacilityForDB + "' where isnull(cm03tr_fcty,'') = '' ");

            }
            if (strSql.Length > 0)
            {
                dbComp.ExcuteSqlNonQuery(strSql.ToString());
                strSql.Clear();
            }

            // All per-row statements are appended to one batch and sent in a single call after the
            // loop. cm03_cust is written without quotes, so it must format as a number.
            foreach (DataRow row in dt.Rows)
            {
                if (!online) //for CSS branch. No sending Ticket OR No Oline Facility yet.
                {
                    strSql.Append(" update cm03tr set cm03tr_filename = '");
                    strSql.Append((fileName ?? "").Replace("'", "''"));
                    strSql.Append("' where cm03_cust = ");
                    strSql.Append(row["cm03_cust"].ToString());
                    // Rows are matched up to one minute after the sampled row's time, written in
                    // the sortable 's' format with the invariant culture. A row at 10:15:30, for
                    // example, also covers that customer's rows without a file name up to 10:16:30
                    // on the same day.
                    strSql.Append(" and cm03tr_filename is null and cm03tr_date <= '");
                    strSql.Append(((DateTime)row["cm03tr_date"]).AddMinutes(1).ToString("s", CultureInfo.InvariantCulture) + "'");
                }
                else
                {
                    // The branch depends on this row's cm03tr_dfcty value as it was loaded, not on
                    // the value currently stored in the database.
                    string dfcty = row["cm03tr_dfcty"] == DBNull.Value ? "" : row["cm03tr_dfcty"].ToString();
                    if (dfcty.Length > 0) //already send, add the current Lab
                    {
                        // Appends ',<facility>' only to rows whose list does not already mention
                        // it, so repeating the call adds no duplicate entry.
                        strSql.Append(" update cm03tr set cm03tr_dfcty = cm03tr_dfcty + '," + strCurrentFacility + "' ");
                        strSql.Append(" where cm03_cust = ");
                        strSql.Append(row["cm03_cust"].ToString());
                        strSql.Append(" and cm03tr_fcty is not null and cm03tr_date <= '");
                        strSql.Append(((DateTime)row["cm03tr_date"]).AddMinutes(1).ToString("s", CultureInfo.InvariantCulture) + "' and ");
                        strSql.Append(" cm03tr_dfcty not like '%" + strCurrentFacility + "%'");

                    }
                    else // not send to anywhere, add the current lab!
                    {
                        // With no facility recorded yet, the list is set to the current facility
                        // alone for every matched row up to one minute later.
                        strSql.Append(" update cm03tr set cm03tr_dfcty = '" + facility + "' ");
                        strSql.Append(" where cm03_cust = ");
                        strSql.Append(row["cm03_cust"].ToString());
                        strSql.Append(" and cm03tr_fcty is not null and cm03tr_date <= '");
                        strSql.Append(((DateTime)row["cm03tr_date"]).AddMinutes(1).ToString("s", CultureInfo.InvariantCulture) + "'  ");
                    }
                }
            }
            //if cm03tr_fcty is not in dt, it should not be updated.
            if (dt.Rows.Count > 0)
            {
                dbComp.ExcuteSqlNonQuery(strSql.ToString());
            }

            // Dropping these six columns removes the CM03TR bookkeeping from dt before its rows
            // are used further.
            dt.Columns.Remove("cm03tr_date");
            dt.Columns.Remove("cm03tr_id");
            dt.Columns.Remove("cm03tr_filename");
            dt.Columns.Remove("cm03tr_fcty");
            dt.Columns.Remove("cm03tr_dfcty");
            dt.Columns.Remove("cm03tr_mfcty");
        }
        
        /// <summary>
        /// Loads ACCTOTALS or TRUXSYS into ds under tableName; any other name loads nothing.
        /// ACCTOTALS is first rebuilt in the database and then read back, so this call changes
        /// stored data.
        /// </summary>
        public static void GetSpecialTableIntoDataSet(ref DataSet ds, string tableName, Database dbComp)
        {
            StringBuilder strSql = new StringBuilder();

            if (tableName.Trim().ToUpper() == "ACCTOTALS")
            {
                // The DELETE and the INSERT run as one batch. ACCTOTALS is emptied and refilled
                // with one (cust, site, credit) row per customer and site, with the credit summed
                // from three sources joined by UNION ALL.
                strSql.Append(" DELETE FROM ACCTOTALS ");
                strSql.Append(" INSERT INTO ACCTOTALS ");
                strSql.Append(" select cust, site, sum(Credit) ");
                strSql.Append(" from ( ");
                // Source one adds tax and total of detail lines on closed, non-void, non-cash
                // headers whose linked lm02 row has no lm02_idte. A null site counts as site 0.
                strSql.Append(" select lm02_cust as cust, isnull(lm02_site,0) as [site], isnull( sum( isnull( lf05d_tax, 0 ) + isnull( lf05d_tot, 0 ) ), 0 ) as Credit ");
                strSql.Append(" from lf05d ");
                strSql.Append(" left outer join lm02 on LM02_LF05ID = lf05d_id ");
                strSql.Append(" inner join lf05h on lf05d_link = lf05h_id and lf05h_closed = 1 and lf05h_void = 0 and lf05h_cash = 0 and lm02_idte is null ");
                strSql.Append(" group by lm02_cust, lm02_site ");
                strSql.Append(" union all ");
                // Source two adds mt02 amounts and their mt02t totals on the same kind of headers
                // where MT02_IDTE is null, again treating a null site as 0.
                strSql.Append(" select mt02_cust as cust, isnull(mt02_site,0) as [site], isnull( sum( isnull( mt02t_tot, 0 ) + isnull( mt02_amnt, 0 ) ), 0 ) as Credit ");
                strSql.Append(" from mt02 ");
                strSql.Append(" inner join lf05h on mt02_lf05id = lf05h_id and lf05h_closed = 1 and lf05h_void = 0 and lf05h_cash = 0 and MT02_IDTE is null ");
                strSql.Append(" left outer join mt02t on mt02t_link = mt02_refr ");
                strSql.Append(" group by mt02_cust, mt02_site ");
                strSql.Append(" union all ");
                // Source three is taken as given from vDM01_ACCTOTALS. Its sites are not wrapped
                // in isnull, so a null site there groups separately from site 0.
                strSql.Append(" SELECT dm01_cust as cust, dm01_site as [site], acctotal as credit FROM vDM01_ACCTOTALS ");
                strSql.Append(" ) Totals ");
                strSql.Append(" group by cust, [site] ");
                strSql.Append(" order by cust, [site] ");
                dbComp.ExcuteSqlNonQuery(strSql.ToString());
                dbComp.GetTableIntoDataSet(ref ds, tableName, "SELECT * FROM ACCTOTALS");
            }
            else if(tableName.Trim().ToUpper() == "TRUXSYS")
            {
                // Only the TRUXSYS row keyed DATEKEY is loaded.
                dbComp.GetTableIntoDataSet(ref ds, tableName, "SELECT * FROM TRUXSYS WHERE TRUXSYS_KEY = 'DATEKEY'");
            }
        
        }

        /// <summary>
        /// Builds, without running it, a batch that deletes the CM03TR rows stamped with fileName.
        /// The batch does nothing when the user table cm03tr does not exist. A null fileName is
        /// written as an empty literal so the statement stays well formed, and rows whose file name
        /// is NULL never compare equal to it.
        /// </summary>
        public static string GetSQLForTriggerCleanUp(string fileName)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("if exists(select name from sysobjects "); 
            strSql.Append(" where xtype = 'u' and name = 'cm03tr')");
            strSql.Append(" begin ");
            strSql.Append(" delete from cm03tr where cm03tr_filename = '");
            strSql.Append((fileName ?? "").Replace("'", "''") + "'");
            strSql.Append(" end ");

            return strSql.ToString();
        }

        /// <summary>
        /// Instance form of the static check below, run on this helper's connection.
        /// </summary>
        public bool TriggerTableExist(string sTriggerTableName)
        {
            return TriggerTableExist(sTriggerTableName, _db);
        }
        

        /// <summary>
        /// Counts user tables with exactly this name. For CM03TR in any case, it also runs
        /// sp_CreateCM03TR when no object of that name exists, and then reports true whatever the
        /// count was. A call for CM03TR can therefore create the table.
        /// </summary>
        public static bool TriggerTableExist(string sTriggerTableName, Database db)
        {
            bool bTableExist = false;

            // count(*) returns an int, and the cast depends on that.
            int iCntr = (int)db.ExecuteScalar("select count(*) from sysobjects " +
                 " where xtype = 'u' and name = '" + sTriggerTableName.Replace("'", "''") + "'");
            if (iCntr > 0)
            {
                bTableExist = true;
            }

            //if trigger table CM03TR does not exist then create one
            if (sTriggerTableName.ToUpper() == "CM03TR")
            {
                StringBuilder strSql = new StringBuilder(); 
                strSql.Append(" IF NOT EXISTS ( SELECT * FROM sysobjects where name = 'cm03TR') ");
                strSql.Append(" Begin ");
                strSql.Append(" Exec sp_CreateCM03TR  ");
                strSql.Append(" End  ");
                db.ExcuteSqlNonQuery(strSql.ToString());
                bTableExist = true;
            }

            return bTableExist;
        }

        /// <summary>
        /// True for CM03 and CM03TR, in any case and ignoring surrounding spaces.
        /// </summary>
        public static bool IsTriggerTable(string tableName)
        {
            bool bTriggerTable = false;
            if (tableName.Trim().ToUpper() == "CM03TR"
                || tableName.Trim().ToUpper() == "CM03")
            {
                bTriggerTable = true;
            }
            return bTriggerTable;
        }

        /// <summary>
        /// True only for the two tables that GetSpecialTableIntoDataSet knows how to load.
        /// </summary>
        public static bool IsSpecialTable(string tableName)
        {
            bool bSpecialTable = false;
            if (tableName.Trim().ToUpper() == "ACCTOTALS" || tableName.Trim().ToUpper() == "TRUXSYS")
            {
                bSpecialTable = true;
            }
            return bSpecialTable;
        }

        /// <summary>
        /// Decides whether a table is left out of a transfer. SY03 is always excluded. For CM03 and
        /// CM03TR the existence check maps to CM03TR, which TriggerTableExist creates when it is
        /// absent and then reports as present. This branch therefore does not exclude them, but it
        /// may create the table as a side effect.
        /// </summary>
        public static bool IsExcludeTable(string tableName, Database db)
        {
            bool bExcludeTable = false;
            
            if (tableName.Trim().ToUpper() == "SY03") //indicates sync client has been successfully started
            {
                bExcludeTable = true;
            }
            else if (IsTriggerTable(tableName) && !TriggerTableExist(GetTableNameIfTriggerUsed(tableName), db))
            {
                bExcludeTable = true;
            }

            return bExcludeTable;
        }

        /// <summary>
        /// Opens a connection to the COMP database from the User settings. Each call returns a
        /// separate instance.
        /// </summary>
        private static Database _GetDbComp()
        {
            return new Database(
                                            User.strServer,
                                            User.strUserId,
                                            User.strPassWord,
                                            User.strDataBase_COMP, true);
        }

        /// <summary>
        /// Same as _GetDbComp but targets the DATA database, where GetMergeZipFileDefaultDir reads
        /// the terminals table.
        /// </summary>
        private static Database _GetDbData()
        {
            return new Database(
                                            User.strServer,
                                            User.strUserId,
                                            User.strPassWord,
                                            User.strDataBase_DATA, true);
        }

        #region sql scripts

        /// <summary>
        /// Builds a single-row INSERT. The column loop and the value loop apply the same three
        /// filters in the same order: skip the action column, skip identity columns unless
        /// bIdentityInsert is set, and skip CP01_COMPANY. The nth name therefore lines up with the
        /// nth value. Example: A holding string x and B holding int 1 give ' INSERT INTO [T]
        /// ([A],[B])  VALUES ('x',1) '.
        /// </summary>
        public static string BuildInsertString(DataRow row, bool bIdentityInsert)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder strColumns = new StringBuilder();
            StringBuilder strValues = new StringBuilder();

            for (int k = 0; k < row.Table.Columns.Count; k++)
            {
                if (row.Table.Columns[k].ColumnName.ToString() != _ACTION_COLUMN)
                {
                    if (!row.Table.Columns[k].AutoIncrement
                        || (row.Table.Columns[k].AutoIncrement && bIdentityInsert != false))
                    {
                        if (row.Table.Columns[k].ColumnName.ToUpper() != "CP01_COMPANY")
                        {
                            strColumns.Append(_QuoteIdentifier(row.Table.Columns[k].ColumnName));
                            strColumns.Append(",");
                        }
                    }
                }
            }

            // The trailing comma becomes ') ', which closes the column list opened after the table
            // name. The value list is closed the same way further down.
            strColumns.Replace(",", ") ", strColumns.Length - 1, 1);

            for (int j = 0; j < row.Table.Columns.Count; j++)
            {
                if (row.Table.Columns[j].ColumnName.ToString() != _ACTION_COLUMN)
                {
                    if (!row.Table.Columns[j].AutoIncrement
                        || (row.Table.Columns[j].AutoIncrement && bIdentityInsert != false))
                    {
                        if (row.Table.Columns[j].ColumnName.ToUpper() != "CP01_COMPANY")
                        {
                            // DBNull is written as the keyword null here because _FormatValue
                            // would render a null string column as ''.
                            if (row[j] != DBNull.Value)
                            {
                                strValues.Append(_FormatValue(row.Table.Columns[j], row));
                            }
                            else
                            {
                                strValues.Append("null");
                            }
                            strValues.Append(",");
                        }
                    }
                }
            }

            strValues.Replace(",", ") ", strValues.Length - 1, 1);

            strSql.Append(" INSERT INTO " + _QuoteIdentifier(row.Table.TableName) + " (");
            strSql.Append(strColumns.ToString());
            strSql.Append(" VALUES (");
            strSql.Append(strValues.ToString());

            return strSql.ToString();
        }

        /// <summary>
        /// Builds the same INSERT as BuildInsertString, wrapped in IF NOT EXISTS ... BEGIN ... END,
        /// so a row whose key values already exist is left alone. The key comes from
        /// GetTablePrimaryKeys, so a table with no declared key and no action column is compared on
        /// every column.
        /// </summary>
        public static string BuildInsertStringIfNotExists(DataRow row, bool bIdentityInsert)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder strColumns = new StringBuilder();
            StringBuilder strValues = new StringBuilder();
            StringBuilder strIf = new StringBuilder();
            StringBuilder strExist = new StringBuilder();

            DataColumn[] primarykeys = GetTablePrimaryKeys(row.Table);
            ArrayList pkeysList = new ArrayList((ICollection)primarykeys);

            strIf.Append(" IF NOT EXISTS (SELECT * FROM ");
            strIf.Append(_QuoteIdentifier(row.Table.TableName));
            strExist.Append(" WHERE ");
            // Each key column is compared with its value and the terms are joined with AND; keys
            // ID=5 and SITE=2 give ' WHERE [ID]=5 AND [SITE]=2)'. The closing parenthesis ends the
            // NOT EXISTS subquery.
            for (int k = 0; k < pkeysList.Count; k++)
            {
                strExist.Append(_QuoteIdentifier(primarykeys[k].ColumnName) + "=" + _FormatValue(row.Table.Columns[primarykeys[k].ColumnName], row));

                if (k < pkeysList.Count - 1)
                {
                    strExist.Append(" AND ");
                }
            }
            strExist.Append(")");

            for (int k = 0; k < row.Table.Columns.Count; k++)
            {
                if (row.Table.Columns[k].ColumnName.ToString() != _ACTION_COLUMN)
                {
                    if (!row.Table.Columns[k].AutoIncrement
                        || (row.Table.Columns[k].AutoIncrement && bIdentityInsert != false))
                    {
                        if (row.Table.Columns[k].ColumnName.ToUpper() != "CP01_COMPANY")
                        {
                            strColumns.Append(_QuoteIdentifier(row.Table.Columns[k].ColumnName));
                            strColumns.Append(",");
                        }
                    }
                }
            }

            strColumns.Replace(",", ") ", strColumns.Length - 1, 1);

            for (int j = 0; j < row.Table.Columns.Count; j++)
            {
                if (row.Table.Columns[j].ColumnName.ToString() != _ACTION_COLUMN)
                {
                    if (!row.Table.Columns[j].AutoIncrement
                        || (row.Table.Columns[j].AutoIncrement && bIdentityInsert != false))
                    {
                        if (row.Table.Columns[j].ColumnName.ToUpper() != "CP01_COMPANY")
                        {
                            if (row[j] != DBNull.Value)
                            {
                                strValues.Append(_FormatValue(row.Table.Columns[j], row));
                            }
                            else
                            {
                                strValues.Append("null");
                            }
                            strValues.Append(",");
                        }
                    }
                }
            }

            strValues.Replace(",", ") ", strValues.Length - 1, 1);

            strSql.Append(strIf.ToString());
            strSql.Append(strExist.ToString());
            strSql.Append(" BEGIN INSERT INTO " + _QuoteIdentifier(row.Table.TableName) + " (");
            strSql.Append(strColumns.ToString());
            strSql.Append(" VALUES (");
            strSql.Append(strValues.ToString());
            strSql.Append(" END ");

            return strSql.ToString();
        }

        public static string BuildInsertString(DataRow row, bool bIdentityInsert, string linkCol, string linkParam)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder strColumns = new StringBuilder();
            StringBuilder strValues = new StringBuilder();

            for (int k = 0; k < row.Table.Columns.Count; k++)
            {
                if (row.Table.Columns[k].ColumnName.ToString() != _ACTION_COLUMN)
                {
                    if (!row.Table.Columns[k].AutoIncrement
                        || (row.Table.Columns[k].AutoIncrement && bIdentityInsert != false))
                    {
                        if (row.Table.Columns[k].ColumnName != "CCLOG_XREF_LF05HID")
                        {
                            strColumns.Append(_QuoteIdentifier(row.Table.Columns[k].ColumnName));
                            strColumns.Append(",");
                        }
                    }
                }
            }

            strColumns.Replace(",", ") ", strColumns.Length - 1, 1);

            for (int j = 0; j < row.Table.Columns.Count; j++)
            {
                if (row.Table.Columns[j].ColumnName.ToString() != _ACTION_COLUMN)
                {
                    if (!row.Table.Columns[j].AutoIncrement
                        || (row.Table.Columns[j].AutoIncrement && bIdentityInsert != false))
                    {
                        if (row.Table.Columns[j].ColumnName != "CCLOG_XREF_LF05HID")
                        {
                            // The match ignores case and spaces around linkCol. A DBNull in that
                            // column is still written as the variable.
                            if (row.Table.Columns[j].ColumnName.ToUpper() == linkCol.Trim().ToUpper())
                            {
                                strValues.Append("@" + linkParam);
                            }
                            else if (row[j] != DBNull.Value)
                            {
                                strValues.Append(_FormatValue(row.Table.Columns[j], row));
                            }
                            else
                            {
                                strValues.Append("null");
                            }
                            strValues.Append(",");
                        }
                    }
                }
            }

            strValues.Replace(",", ") ", strValues.Length - 1, 1);

            strSql.Append(" INSERT INTO " + _QuoteIdentifier(row.Table.TableName) + " (");
            strSql.Append(strColumns.ToString());
            strSql.Append(" VALUES (");
            strSql.Append(strValues.ToString());

            return strSql.ToString();
        }

        public static string BuildMT02InsertString(DataRow row, bool bIdentityInsert, string linkCol, string linkParam)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder strColumns = new StringBuilder();
            StringBuilder strValues = new StringBuilder();

            int cntr = 1; //counter to keep track of number of params should SET for sql ref
            for (int k = 0; k < row.Table.Columns.Count; k++)
            {
                if (row.Table.Columns[k].ColumnName.ToString() != _ACTION_COLUMN)
                {
                    if (!row.Table.Columns[k].AutoIncrement
                        || (row.Table.Columns[k].AutoIncrement && bIdentityInsert != false))
                    {
                        strColumns.Append(_QuoteIdentifier(row.Table.Columns[k].ColumnName));
                        strColumns.Append(",");
                    }
                }
            }

            strColumns.Replace(",", ") ", strColumns.Length - 1, 1);

            for (int j = 0; j < row.Table.Columns.Count; j++)
            {
                // MT02_REFR is matched before the action and identity checks, and it carries its
                // own trailing ', ' separator.
                if (row.Table.Columns[j].ColumnName.ToString() == "MT02_REFR")
                {
                    strValues.Append("'SC'+cast(@reference as varchar), ");
                    cntr++;
                }
                else if (row.Table.Columns[j].ColumnName.ToString() != _ACTION_COLUMN)
                {
                    if (!row.Table.Columns[j].AutoIncrement
                        || (row.Table.Columns[j].AutoIncrement && bIdentityInsert != false))
                    {
                        if (row.Table.Columns[j].ColumnName.ToUpper() == linkCol.Trim().ToUpper())
                        {
                            strValues.Append("@" + linkParam);
                        }
                        else if (row[j] != DBNull.Value)
                        {
                            strValues.Append(_FormatValue(row.Table.Columns[j], row));
                        }
                        else
                        {
                            strValues.Append("null");
                        }
                        strValues.Append(",");
                    }
                }
            }

            strValues.Replace(",", ") ", strValues.Length - 1, 1);


            strSql.Append(" INSERT INTO " + _QuoteIdentifier(row.Table.TableName) + " (");
            strSql.Append(strColumns.ToString());
            strSql.Append(" VALUES (");
            // The SET that follows the VALUES list advances @reference, which is why
            // BuildMT02TInsertString refers back with @reference-1.
            strSql.Append(strValues.ToString());
            //update reference number for next usage
            strSql.Append(" SET @reference = @reference + 1 ");

            return strSql.ToString();
        }

        public static string BuildMT02TInsertString(DataRow row, bool bIdentityInsert)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder strColumns = new StringBuilder();
            StringBuilder strValues = new StringBuilder();

            int cntr = 1; //counter to keep track of number of params should SET for sql ref
            for (int k = 0; k < row.Table.Columns.Count; k++)
            {
                if (row.Table.Columns[k].ColumnName.ToString() != _ACTION_COLUMN)
                {
                    if (!row.Table.Columns[k].AutoIncrement
                        || (row.Table.Columns[k].AutoIncrement && bIdentityInsert != false))
                    {
                        strColumns.Append(_QuoteIdentifier(row.Table.Columns[k].ColumnName));
                        strColumns.Append(",");
                    }
                }
            }

            strColumns.Replace(",", ") ", strColumns.Length - 1, 1);

            for (int j = 0; j < row.Table.Columns.Count; j++)
            {
                if (row.Table.Columns[j].ColumnName.ToString() == "MT02T_LINK")
                {
                    strValues.Append("'SC'+cast((@reference-1) as varchar), ");
                    cntr++;
                }
                else if (row.Table.Columns[j].ColumnName.ToString() != _ACTION_COLUMN)
                {
                    if (!row.Table.Columns[j].AutoIncrement
                        || (row.Table.Columns[j].AutoIncrement && bIdentityInsert != false))
                    {
                        if (row[j] != DBNull.Value)
                        {
                            strValues.Append(_FormatValue(row.Table.Columns[j], row));
                        }
                        else
                        {
                            strValues.Append("null");
                        }
                        strValues.Append(",");
                    }
                }
            }

            strValues.Replace(",", ") ", strValues.Length - 1, 1);

            strSql.Append(" INSERT INTO " + _QuoteIdentifier(row.Table.TableName) + " (");
            strSql.Append(strColumns.ToString());
            strSql.Append(" VALUES (");
            strSql.Append(strValues.ToString());

            return strSql.ToString();
        }

        public static string BuildCCLOGTMPtoLiveInsertString(DataRow row, bool bIdentityInsert, string linkCol, string linkParam)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder strColumns = new StringBuilder();
            StringBuilder strValues = new StringBuilder();
            for (int k = 0; k < row.Table.Columns.Count; k++)
            {
                
                if (row.Table.Columns[k].ColumnName.ToString() != _ACTION_COLUMN)
                {
                    if (!row.Table.Columns[k].AutoIncrement
                        || (row.Table.Columns[k].AutoIncrement && bIdentityInsert != false))
                    {
                        if (row.Table.Columns[k].ColumnName != "LF05H_FCTY" && row.Table.Columns[k].ColumnName != "LF05H_NUMB")
                        {
                            strColumns.Append(_QuoteIdentifier(row.Table.Columns[k].ColumnName));
                            strColumns.Append(",");
                        }
                        
                    }
                }
            }

            strColumns.Replace(",", ") ", strColumns.Length - 1, 1);

            for (int j = 0; j < row.Table.Columns.Count; j++)
            {
                if (row.Table.Columns[j].ColumnName.ToString() != _ACTION_COLUMN)
                {
                    if (!row.Table.Columns[j].AutoIncrement
                        || (row.Table.Columns[j].AutoIncrement && bIdentityInsert != false))
                    {
                        if (row.Table.Columns[j].ColumnName != "LF05H_FCTY" && row.Table.Columns[j].ColumnName != "LF05H_NUMB")
                        {
                            if (row.Table.Columns[j].ColumnName.ToUpper() == linkCol.Trim().ToUpper())
                            {
                                strValues.Append("@" + linkParam);
                            }
                            else if(row[j] != DBNull.Value)
                            {
                                strValues.Append(_FormatValue(row.Table.Columns[j], row));
                            }
                            else
                            {
                                strValues.Append("null");
                            }
                            strValues.Append(",");
                        }
                    }
                }
            }

            strValues.Replace(",", ") ", strValues.Length - 1, 1);

            strSql.Append(" INSERT INTO " + _QuoteIdentifier(row.Table.TableName.ToUpper().Replace("_TMP","")) + " (");
            // Upper-casing comes before the Replace, so '_tmp' in any case is removed. The values
            // are left untouched, so text values containing _TMP are kept as they are.
            strSql.Append(strColumns.ToString().ToUpper().Replace("_TMP", ""));
            strSql.Append(" VALUES (");
            strSql.Append(strValues);

            return strSql.ToString();
        }
        
        /// <summary>
        /// Removes "_TMP" from the table and column names to insert into the live table. Excludes LF05H_FCTY and LF05H_NUMB.
        /// </summary>
        public static string BuildInsertStringforTemptoLive(DataRow row, bool bIdentityInsert)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder strColumns = new StringBuilder();
            StringBuilder strValues = new StringBuilder();

            for (int k = 0; k < row.Table.Columns.Count; k++)
            {
                if (row.Table.Columns[k].ColumnName.ToString() != _ACTION_COLUMN)
                {
                    if (!row.Table.Columns[k].AutoIncrement
                        || (row.Table.Columns[k].AutoIncrement && bIdentityInsert != false))
                    {
                        if (row.Table.Columns[k].ColumnName != "LF05H_FCTY" && row.Table.Columns[k].ColumnName != "LF05H_NUMB")
                        {
                            string ColName = row.Table.Columns[k].ColumnName;
                            // No upper-casing is done in this builder, so only an exact-case
                            // '_TMP' is removed, both from each column name and from the table
                            // name.
                            if (row.Table.Columns[k].ColumnName.Contains("_TMP"))
                            {
                                ColName = ColName.Replace("_TMP", "");
                            }
                            strColumns.Append(_QuoteIdentifier(ColName));
                            strColumns.Append(",");
                        }
                    }
                }
            }

            strColumns.Replace(",", ") ", strColumns.Length - 1, 1);

            for (int j = 0; j < row.Table.Columns.Count; j++)
            {
                if (row.Table.Columns[j].ColumnName.ToString() != _ACTION_COLUMN)
                {
                    if (!row.Table.Columns[j].AutoIncrement
                        || (row.Table.Columns[j].AutoIncrement && bIdentityInsert != false))
                    {
                        if (row.Table.Columns[j].ColumnName != "LF05H_FCTY" && row.Table.Columns[j].ColumnName != "LF05H_NUMB")
                        {
                            if (row[j] != DBNull.Value)
                            {
                                strValues.Append(_FormatValue(row.Table.Columns[j], row));
                            }
                            else
                            {
                                strValues.Append("null");
                            }
                            strValues.Append(",");
                        }
                    }
                }
            }

            strValues.Replace(",", ") ", strValues.Length - 1, 1);

            strSql.Append(" INSERT INTO " + _QuoteIdentifier(row.Table.TableName.Replace("_TMP","")) + " (");
            strSql.Append(strColumns.ToString());
            strSql.Append(" VALUES (");
            strSql.Append(strValues.ToString());

            return strSql.ToString();
        }

        public static string BuildLF22InsertString(DataRow row, bool bIdentityInsert, string linkCol, string linkParam)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder strColumns = new StringBuilder();
            StringBuilder strValues = new StringBuilder();

            for (int k = 0; k < row.Table.Columns.Count; k++)
            {
                if (row.Table.Columns[k].ColumnName.ToString() != _ACTION_COLUMN)
                {
                    if (!row.Table.Columns[k].AutoIncrement
                        || (row.Table.Columns[k].AutoIncrement && bIdentityInsert != false))
                    {
                        strColumns.Append(_QuoteIdentifier(row.Table.Columns[k].ColumnName));
                        strColumns.Append(",");
                    }
                }
            }

            strColumns.Replace(",", ") ", strColumns.Length - 1, 1);

            for (int j = 0; j < row.Table.Columns.Count; j++)
            {
                if (row.Table.Columns[j].ColumnName.ToString() != _ACTION_COLUMN)
                {
                    if (!row.Table.Columns[j].AutoIncrement
                        || (row.Table.Columns[j].AutoIncrement && bIdentityInsert != false))
                    {
                        if (row.Table.Columns[j].ColumnName.ToUpper() == linkCol.Trim().ToUpper())
                        {
                            strValues.Append("@" + linkParam);
                        }
                        else if (row[j] != DBNull.Value)
                        {
                            strValues.Append(_FormatValue(row.Table.Columns[j], row));
                        }
                        else
                        {
                            strValues.Append("null");
                        }
                        strValues.Append(",");
                    }
                }
            }

            strValues.Replace(",", ") ", strValues.Length - 1, 1);

            strSql.Append(" INSERT INTO " + _QuoteIdentifier(row.Table.TableName) + " (");
            strSql.Append(strColumns.ToString());
            strSql.Append(" VALUES (");
            strSql.Append(strValues.ToString());

            return strSql.ToString();
        }

        /// <summary>
        /// Builds an UPDATE of every writable column, keyed on the row's identifying columns. The
        /// SET list skips the action column, identity columns, LF10D_QTY, CP01_COMPANY and the CC02
        /// key columns, so those keep their stored values. The WHERE clause depends on the table:
        /// CM03_CUST for CM03/CM03TR, a four-column natural key for CC02, and GetTablePrimaryKeys
        /// for everything else.
        /// </summary>
        public static string BuildUpdateString(DataRow row)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder strColumns = new StringBuilder();

            DataColumn[] primarykeys = GetTablePrimaryKeys(row.Table);
            ArrayList pkeysList = new ArrayList((ICollection)primarykeys);

            // For TR01LF a second UPDATE is placed first. RG03 rows whose truck equals the number
            // TR01LF currently stores for this id are changed to the row's new number. This must
            // happen before TR01LF itself changes, or the join would no longer find the old
            // number.
            if (row.Table.TableName.ToUpper() == "TR01LF")
            {
                strSql.Append(" UPDATE RG03 SET RG03_TRUK = " + _FormatValue(row.Table.Columns["TR01LF_NUMB"], row)
                    + "  FROM RG03 LEFT JOIN TR01LF ON TR01LF_NUMB = RG03_TRUK WHERE TR01LF_ID = " + _FormatValue(row.Table.Columns["TR01LF_ID"], row));
            }

            strSql.Append(" UPDATE " + _QuoteIdentifier(row.Table.TableName) + " SET ");
            for (int k = 0; k < row.Table.Columns.Count; k++)
            {
                if (row.Table.Columns[k].ColumnName != _ACTION_COLUMN
                    && !row.Table.Columns[k].AutoIncrement
                    && row.Table.Columns[k].ColumnName != "LF10D_QTY"
                    && row.Table.Columns[k].ColumnName != "CP01_COMPANY"
                    && row.Table.Columns[k].ColumnName != "CC02_ID"
                    && row.Table.Columns[k].ColumnName != "CC02_CUST"
                    && row.Table.Columns[k].ColumnName != "CC02_TYPE"
                    && row.Table.Columns[k].ColumnName != "CC02_SITE"
                    && row.Table.Columns[k].ColumnName != "CC02_NUMBER"
                    )
                    //Avoid to update site when biollto address record be deleted and added, the HQ will get a new id instead of old id.
                {
                        strColumns.Append(_QuoteIdentifier(row.Table.Columns[k].ColumnName));
                        strColumns.Append("=");

                        if (row[k] != DBNull.Value)
                        {
                            strColumns.Append(_FormatValue(row.Table.Columns[k], row));
                        }
                        else
                        {
                            strColumns.Append("null");
                        }
                        strColumns.Append(",");
                    
                }
            }

            strColumns.Replace(",", "  ", strColumns.Length - 1, 1);

            
            StringBuilder strKey = new StringBuilder(" WHERE ");
            // Trigger tables are keyed by customer only, so one statement updates every row for
            // that customer.
            if (IsTriggerTable(row.Table.TableName))
            {
                strKey.Append("CM03_CUST =" + _FormatValue(row.Table.Columns["CM03_CUST"], row));
            }
            else if (row.Table.TableName == "CC02") 
            {
                // CC02 rows are matched on customer, site, type and number instead of CC02_ID,
                // which the SET list also leaves alone.
                string number = _FormatValue(row.Table.Columns["CC02_NUMBER"], row);
                strKey.Append(" CC02_CUST = " + _FormatValue(row.Table.Columns["CC02_CUST"], row));
                string site = _FormatValue(row.Table.Columns["CC02_SITE"], row);
                
                // For a numeric CC02_SITE column, a DBNull value formats as an empty string. This
                // test turns that into IS NULL, since '= ' with nothing after it is not valid.
                if (site == null || site.Trim() == "") //we don't know why but when onece the site is null, the value of site retrived here is " "
                {
                    strKey.Append(" AND CC02_SITE is null ");
                }
                else
                {
                    strKey.Append(" AND CC02_SITE = " + site);
                }
                // CC02_NUMBER is already quoted by _FormatValue, so the N placed in front of it
                // forms a Unicode literal; 'A1' becomes N'A1'.
                strKey.Append(" AND CC02_TYPE = " + _FormatValue(row.Table.Columns["CC02_TYPE"], row));

                //CC02_NUMBER is nvarchar probably have unicode character.
                strKey.Append(" AND CC02_NUMBER = N" + number + " ");
               
            }
            else
            {
                // Other tables compare each key column with its value, joined with AND.
                for (int k = 0; k < pkeysList.Count; k++)
                {
                    strKey.Append(_QuoteIdentifier(primarykeys[k].ColumnName) + "=" + _FormatValue(row.Table.Columns[primarykeys[k].ColumnName], row));

                    if (k < pkeysList.Count - 1)
                    {
                        strKey.Append(" AND ");
                    }
                }
            }

            strSql.Append(strColumns.ToString());
            strSql.Append(strKey.ToString());

            return strSql.ToString();
        }

        /// <summary>
        /// Builds a DELETE for tableName in one of three modes. With neither fkColumn nor pkColumn,
        /// it uses the row's own key from GetTablePrimaryKeys. With only pkColumn, it uses each of
        /// those columns. With fkColumn, it deletes every row whose fkColumn equals this row's
        /// value and ignores pkColumn. Example: fkColumn P_ID holding 7 gives ' DELETE FROM [T]
        /// WHERE [P_ID] = 7 '.
        /// </summary>
        public static string BuildDeleteString(DataRow row, string tableName, string fkColumn, DataColumn[] pkColumn)
        {

            StringBuilder strSql = new StringBuilder(" DELETE FROM ");
            strSql.Append(_QuoteIdentifier(tableName));
            StringBuilder strKeys = new StringBuilder(" WHERE ");

            if (fkColumn == null && pkColumn == null)
            {
                DataColumn[] primarykeys = GetTablePrimaryKeys(row.Table);
                ArrayList pkeysList = new ArrayList((ICollection)primarykeys);

                for (int k = 0; k < pkeysList.Count; k++)
                {
                    strKeys.Append(_QuoteIdentifier(primarykeys[k].ColumnName) + "=" + _FormatValue(row.Table.Columns[primarykeys[k].ColumnName], row));

                    if (k < pkeysList.Count - 1)
                    {
                        strKeys.Append(" AND ");
                    }
                }
            }
            else if (fkColumn == null)
            {
                //loop through the primary key cols to delete rows
                foreach (DataColumn prmyCol in pkColumn)
                {
                    if (prmyCol == null) //an empty key in pkColumn, no delete statement is built
                    {
                        return "";
                    }
                    strKeys.Append(_QuoteIdentifier(prmyCol.ColumnName));
                    strKeys.Append(" = ");
                    strKeys.Append(_FormatValue(row.Table.Columns[prmyCol.ColumnName], row));
                    strKeys.Append(" AND ");
                }
                //remove the last "AND" in string builder
                strKeys = new StringBuilder(CommonUtility.RemoveStringEnding(strKeys.ToString(), " AND "));
            }
            else
            {
                // The value is read from this row's own column named fkColumn, so the row must
                // carry that column.
                strKeys.Append(_QuoteIdentifier(fkColumn));
                strKeys.Append(" = ");
                strKeys.Append(_FormatValue(row.Table.Columns[fkColumn], row));
            }

            strSql.Append(strKeys.ToString() + " ");

            return strSql.ToString();
        }

        #endregion sql scripts

        /// <summary>
        /// Fetches, in a single query, every row of childTblName whose childFKey equals the
        /// prntPKey value of any row in dvParent, by OR-ing one equality per parent row. An empty
        /// parent view returns a new, empty DataView without querying. Example: parent keys 5 and 9
        /// give ' select * from CH where FK=5 OR FK=9'.
        /// </summary>
        public DataView GetChildTableRows(DataView dvParent, string prntPKey, string childTblName, string childFKey)
        {
            DataView dvChild = new DataView();

            if (dvParent.Count > 0)
            {
                StringBuilder strSql = new StringBuilder();
                
                strSql.Append(" select * from "); 
                strSql.Append(childTblName); 
                strSql.Append(" where ");

                try
                {
                    // Each parent row adds one term, so the statement grows with the view's row
                    // count, and repeated parent keys repeat the same term.
                    foreach (DataRowView row in dvParent)
                    {
                        strSql.Append(childFKey); 
                        strSql.Append("="); 
                        strSql.Append(_FormatValue(dvParent.Table.Columns[prntPKey], row.Row)); 
                        strSql.Append(" OR ");
                    }

                    //remove the last " OR "
                    if (strSql.ToString().EndsWith(" OR "))
                    {
                        strSql.Remove(strSql.Length - " OR ".Length, " OR ".Length);
                    }
                }
                catch (Exception ex)
                {
                    // A formatting failure is logged together with the partial SQL built so far,
                    // then rethrown as a plain Exception carrying the same text.
                    string msg = "Error formatting parent id '" + strSql + "' : " + ex.Message;
                    TxLog.WriteEventLog(TxLog.LogTypes.Error, msg);
                    throw new Exception(msg);
                }

                try
                {
                    dvChild = _db.GetDataView(strSql.ToString(), childTblName);
                }
                catch (SqlException sqlEx)
                {
                    // Only SqlException is logged and wrapped; any other failure from GetDataView
                    // propagates unchanged.
                    string msg = "Error getting child table rows for table '" + strSql + "' : " + sqlEx.Message;
                    TxLog.WriteEventLog(TxLog.LogTypes.Error, msg);
                    throw new Exception(msg);
                }
            }
            return dvChild;
        }        

        /// <summary>
        /// Renders one column of a row as a T-SQL literal, choosing the form from the column's
        /// DataType. Strings and unlisted types are quoted after passing through
        /// CommonUtility.CheckSingleQuotation. Bools and bytes become integers, byte arrays become
        /// 0x hex, and numeric types are written as their ToString text. A null column gives an
        /// empty string. DBNull gets its own branch only for DateTime columns, so the insert and
        /// update builders test for DBNull before calling.
        /// </summary>
        public static string _FormatValue(DataColumn column, DataRow row)
        {
            StringBuilder strValue = new StringBuilder();

            if (column != null)
            {
                if (_ColIsString(column))
                {
                    strValue.Append("'");
                    strValue.Append(CommonUtility.CheckSingleQuotation(row[column.ColumnName].ToString()));
                    strValue.Append("'");
                }
                else if (_ColIsDateTime(column))
                {
                    //date only for these fields
                    if (column.ColumnName.ToUpper() == "SP01LF_EFFD"
                        || column.ColumnName.ToUpper() == "LF10H_SDTE"
                        || column.ColumnName.ToUpper() == "LF10H_EDTE"
                        || column.ColumnName.ToUpper() == "LF10D_EFFD" 
                        || column.ColumnName.ToUpper() == "MT02_DATE"
                        || column.ColumnName.ToUpper() == "LF10D_EDTE")
                    {
                        // For these date-only columns, the text before the first space of the
                        // value's string form is parsed, which drops the time. The result is
                        // written in the en-US 'G' pattern, so the literal always carries the time
                        // 12:00:00 AM.
                        strValue.Append("'");
                        int idx = row[column.ColumnName].ToString().IndexOf(' ');
                        strValue.Append((DateTime.Parse(row[column.ColumnName].ToString().Substring(0, idx)))
                                                  .ToString("G", CultureInfo.CreateSpecificCulture("en-us")));
                        strValue.Append("'");
                    }
                    else if (row[column.ColumnName] == System.DBNull.Value) 
                    {
                        strValue.Append("NULL");
                    }
                    else
                    {
                        strValue.Append("'");
                        // Other DateTime values are reparsed from their string form and written in
                        // the en-US 'G' pattern, month first, with seconds and AM/PM. Fractions of
                        // a second are not kept.
                        strValue.Append((DateTime.Parse(row[column.ColumnName].ToString()))
                                                  .ToString("G", CultureInfo.CreateSpecificCulture("en-us")));
                        strValue.Append("'");
                    }
                }
                else if (_ColIsBool(column))
                {
                    // True becomes 1 and false becomes 0, which matches a bit column.
                    int itemp = Convert.ToInt32((Boolean)row[column.ColumnName]);
                    strValue.Append(itemp.ToString());
                }
                else if (_ColIsByte(column))
                {
                    int itemp = Convert.ToInt32((Byte)row[column.ColumnName]);
                    strValue.Append(itemp.ToString());
                }
                else if (_ColIsByteArray(column))
                {
                    // BitConverter produces dash-separated pairs such as AB-CD-01. Removing the
                    // dashes and prefixing 0x gives the binary literal 0xABCD01.
                    string sValue = BitConverter.ToString((byte[])row[column]);
                    sValue = sValue.Replace("-", "");
                    sValue = "0x" + sValue;
                    strValue.Append(sValue);
                }
                else if (_ColIsNumeric(column))
                {
                    strValue.Append(row[column.ColumnName].ToString());
                }
                else
                {
                    strValue.Append("'");
                    strValue.Append(CommonUtility.CheckSingleQuotation(row[column.ColumnName].ToString()));
                    strValue.Append("'");
                }
            }
            return strValue.ToString();
        }

        /// <summary>
        /// These type tests compare DataType exactly, so each one accepts a single .NET type.
        /// </summary>
        private static bool _ColIsString(DataColumn column)
        {
          return (column.DataType == typeof(string));
        }

        private static bool _ColIsBool(DataColumn column)
        {
          return (column.DataType == typeof(bool));
        }

        private static bool _ColIsDateTime(DataColumn column)
        {
          return (column.DataType == typeof(DateTime));
        }

        private static bool _ColIsByte(DataColumn column)
        {
            return (column.DataType == typeof(byte));
        }

        private static bool _ColIsByteArray(DataColumn column)
        {
            return (column.DataType == typeof(byte[]));
        }

        /// <summary>
        /// Integral and floating types other than byte, which _ColIsByte takes first, count as
        /// numeric. bool is handled earlier, and char falls through to the quoted branch.
        /// </summary>
        private static bool _ColIsNumeric(DataColumn column)
        {
            Type t = column.DataType;
            return (t == typeof(int) || t == typeof(long) || t == typeof(short)
                    || t == typeof(decimal) || t == typeof(double) || t == typeof(float)
                    || t == typeof(sbyte) || t == typeof(ushort) || t == typeof(uint) || t == typeof(ulong));
        }

        /// <summary>
        /// Brackets an identifier for T-SQL, doubling any ']' inside it. A name that starts with
        /// '[' and whose first ']' is its last character is returned unchanged, so '[USER]' stays
        /// '[USER]' while 'a]b' becomes '[a]]b]'.
        /// </summary>
        private static string _QuoteIdentifier(string name)
        {
            if (name.Length > 1 && name[0] == '[' && name.IndexOf(']') == name.Length - 1)
            {
                return name;
            }
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Appends to dtResult a copy of row tagged with dbAction. Every column of the source
        /// table, identity columns included, is copied by name, so dtResult must contain each of
        /// them plus the action column. The source row's own action value is replaced by dbAction.
        /// </summary>
        public static void AddCompareRow(string dbAction, DataRow row, ref DataTable dtResult)
        {
            DataRow dr = dtResult.NewRow();

            foreach (DataColumn col in row.Table.Columns)
            {
                // The flag on the source column is switched off for the copy and switched back on
                // afterwards, so the source table ends as it started.
                if (col.AutoIncrement)//copy id field as well, the primary keys are all identity
                {
                    col.AutoIncrement = false;
                    dr[col.ColumnName] = row[col.ColumnName];
                    col.AutoIncrement = true;
                }
                else if (col.ColumnName != _ACTION_COLUMN)
                {
                    dr[col.ColumnName] = row[col.ColumnName];
                }
            }
            dr[_ACTION_COLUMN] = dbAction;

            dtResult.Rows.Add(dr);
        }

        /// <summary>
        /// Returns true when the rows differ: it stops at the first non-identity, non-action column
        /// whose trimmed text differs, and returns false when every such column matches. Columns
        /// come from row1's table, so row2 must have the same names. Comparing trimmed ToString
        /// text makes DBNull, an empty string and blanks all equal.
        /// </summary>
        public static bool CompareData(DataRow row1, DataRow row2)
        {
            bool sameRow = false;
            foreach (DataColumn col in row1.Table.Columns)
            {
                if (!col.AutoIncrement && col.ColumnName != _ACTION_COLUMN)
                {
                    if (row1[col.ColumnName].ToString().Trim() != row2[col.ColumnName].ToString().Trim())
                    {
                        sameRow = true;
                        break;
                    }
                }
            }

            return sameRow;
        }

        /// <summary>
        /// Returns the index of the first row in dvParent that matches drvChild on every
        /// non-identity, non-action column (CompareData false), or -1 when none does. The scan is
        /// linear, comparing column by column.
        /// </summary>
        public static int FindRowWithNoPKey(DataView dvParent, DataRowView drvChild)
        {
            for (int k = 0; k < dvParent.Count; k++)
            {
                if (!CompareData(dvParent[k].Row, drvChild.Row))
                {
                    return k;
                }
            }

            return -1;
        }

        /// <summary>
        /// Reads the embedded resource TransferDataTypes.xml into a new DataSet. When the resource
        /// is not found, a dialog is shown and an empty DataSet is returned.
        /// </summary>
        public static DataSet GetAvailableDataTypes()
        {
            DataSet dsDataTypes = new DataSet();
            Assembly asm = Assembly.GetExecutingAssembly();
            Stream str = asm.GetManifestResourceStream("TxObjects.Scaling.TransferDataTypes.xml");
            if (str != null)
            {
                dsDataTypes.ReadXml(str);
            }
            else
            {
                TxMessageDialog.Show("Error loading Configuration File!");
            }

            return dsDataTypes;
        }

        /// <summary>
        /// Returns the data-type rows from the embedded XML whose id appears in the DT01_CONFIGID
        /// text of the type 'B' row. ExecuteScalar supplies that text from the first row's first
        /// column. The text is placed inside IN as a comma list, so '3,7' gives the filter id IN
        /// (3,7). A blank result gives the filter 'false', which shows no rows.
        /// </summary>
        public static DataView GetBillingDataTypes()
        {
            Database _db = _GetDbComp();
            
            StringBuilder strSql = new StringBuilder("SELECT DT01_CONFIGID FROM DT01");
            strSql.Append(" WHERE DT01_TYPE = 'B'");

            // The 'as' cast yields null for DBNull or for a non-string value, which then falls
            // into the 'false' filter.
            string ids = _db.ExecuteScalar(strSql.ToString()) as string;

            string dataRowFilter = string.IsNullOrWhiteSpace(ids) ? "false" : "id IN (" + ids + ")";

            DataView dv = GetAvailableDataTypes().Tables[0].DefaultView;
            dv.RowFilter = dataRowFilter;

            return dv;
        }

        /// <summary>
        /// Returns &lt;current directory&gt;\COMP_&lt;strComp&gt;\TRANOUT\, creating it when
        /// needed, or an empty string when it cannot be created; company 01 gives
        /// ...\COMP_01\TRANOUT\. The path follows whatever the process's current directory is at
        /// call time.
        /// </summary>
        public static string GetTransferFileDefaultDir(string strComp)
        {
            string strDir = Directory.GetCurrentDirectory() + "\\COMP_" + strComp + _sTranOutDir;

            if (CreateDirs(strDir))
                return strDir;
            else
                return "";
        }

        /// <summary>
        /// Same pattern for the shared template output folder, which has no company part.
        /// </summary>
        public static string GetTransferFileTemplateDefaultDir()
        {
            string strDir = Directory.GetCurrentDirectory() + "\\TEMPLATE\\TRANOUT\\";

            if (CreateDirs(strDir))
                return strDir;
            else
                return "";
        }

        /// <summary>
        /// Incoming counterpart of GetTransferFileDefaultDir, ending in \TRANIN\.
        /// </summary>
        public static string GetMergeFileDefaultDir(string strComp)
        {
            string strDir = Directory.GetCurrentDirectory() + "\\COMP_" + strComp + _sTranINDir;

            if (CreateDirs(strDir))
                return strDir;
            else
                return "";
        }

        /// <summary>
        /// Reads WinZipPath from the terminals row whose id is User.sTerminalID, in the DATA
        /// database. Returns an empty string when that row or value is absent. int.Parse throws if
        /// the terminal id is not numeric.
        /// </summary>
        public static string GetMergeZipFileDefaultDir()
        {
            string strWinZipPath = "";

            Database _db = _GetDbData();

            DataTable dtTerminal = _db.GetDataSet("select * from terminals where id=" + int.Parse(User.sTerminalID), "terminals").Tables[0];
            
            if (dtTerminal.Rows.Count > 0)
            {
                strWinZipPath = dtTerminal.Rows[0]["WinZipPath"] != DBNull.Value ? dtTerminal.Rows[0]["WinZipPath"].ToString() : "";
            }

            return strWinZipPath;
        }

        /// <summary>
        /// Returns the full path of the first M*.dat* file in the company's TRANIN folder, in the
        /// order GetFiles returns them. The result is an empty string when there is no such file or
        /// the listing failed.
        /// </summary>
        public static string GetMasterMergeFileName(string strComp)
        {
            string masterFileName = "";

            FileInfo[] files = GetMasterFileList(GetMergeFileDefaultDir(strComp), strComp);

            if (files != null && files.Length > 0)
            {
                masterFileName = files[0].FullName;
            }

            return masterFileName;
        }

        /// <summary>
        /// The trailing * after .dat also matches names whose extension continues past .dat.
        /// </summary>
        public static FileInfo[] GetMasterFileList(string filePath, string strComp)
        {
            return _GetFileList(filePath, "M*.dat*", strComp);
        }

        /// <summary>
        /// Ticket files start with S followed by the upper-cased company code; company ab gives the
        /// pattern SAB*.dat*.
        /// </summary>
        public static FileInfo[] GetTicketFileList(string filePath, string strComp)
        {
            return _GetFileList(filePath, "S" + strComp.ToUpper() + "*.dat*", strComp);
        }

        /// <summary>
        /// Lists files matching filePattern in filePath, or in the company's TRANIN folder when
        /// filePath is null or blank. Errors are shown in a dialog and return null instead of
        /// throwing, so callers have to handle null.
        /// </summary>
        private static FileInfo[] _GetFileList(string filePath, string filePattern, string strComp)
        {
            DirectoryInfo path = null;
            FileInfo[] filesInDirectory = null;
            try
            {
                if (filePath != null && filePath.Trim() != string.Empty)
                {
                    path = new DirectoryInfo(filePath);
                }
                else
                {
                    path = new DirectoryInfo(GetMergeFileDefaultDir(strComp));
                }
                filesInDirectory = path.GetFiles(filePattern);
            }
            catch (System.IO.DirectoryNotFoundException)
            {
                TxMessageDialog.Show("File path not found! File path:" + path.FullName);
                return null;
            }
            catch (Exception ex)
            {
                TxMessageDialog.Show("File path Error:" + ex.Message + " \nFile path:" + path.FullName);
                return null;
            }
            return filesInDirectory;
        }

        /// <summary>
        /// Reads ticket files from the company's default TRANIN folder through the path-based
        /// overload.
        /// </summary>
        public static DataSet GetTicketFileDataSet(string strComp, bool bNothing)
        {
            return GetTicketFileDataSet(GetMergeFileDefaultDir(strComp), strComp);
        }

        /// <summary>
        /// Reads every ticket file in filePath, skipping names that contain BAK, and merges their
        /// SY0B tables into one DETAIL table. It then builds a FILE table with one row per distinct
        /// SY0B_FNAME. Files that cannot be deserialized raise a dialog and are skipped. When no
        /// file could be read, the returned DataSet is empty.
        /// </summary>
        public static DataSet GetTicketFileDataSet(string filePath, string strComp)
        {
            bool fileFound = false;
            DataSet dsTrnsfr = new DataSet();
            DataSet dsFiles = new DataSet();
            // A null list from _GetFileList, whose error has already been shown, becomes an empty
            // array, so the loop does nothing.
            FileInfo[] files = GetTicketFileList(filePath, strComp) ?? new FileInfo[0];

            foreach (FileInfo file in files)
            {
                if (file.Exists && !file.FullName.ToUpper().Contains("BAK"))
                {
                    // GetDataFileFromSecuredFile yields the path to deserialize, or an empty
                    // string, in which case the file is skipped without a message.
                    string dataFileName = CommonUtility.GetDataFileFromSecuredFile(file.FullName);
                    if (dataFileName != "")
                    {
                        TxTransferFile transferfile = TxSerializer.DeSerialize(dataFileName);

                        // When the ticket file is not a plain .dat, the data file obtained from it
                        // is deleted once it has been deserialized; a .dat file is left in place.
                        if (!file.FullName.EndsWith(".dat"))
                            File.Delete(dataFileName);

                        if (transferfile != null)
                        {
                            // Only SY0B, the table of merged file names, is collected; dsTrnsfr is
                            // overwritten by each file in turn.
                            dsTrnsfr = transferfile.DataSetComp;
                            
                            //just get the merged file names for UI
                            if (!dsFiles.Tables.Contains("SY0B"))
                            {
                                // The first file's SY0B table is copied whole, which fixes the
                                // column layout that later files are loaded into.
                                dsFiles.Tables.Add(dsTrnsfr.Tables["SY0B"].Copy());
                            }
                            else
                            {
                                for (int k = 0; k < dsTrnsfr.Tables["SY0B"].Rows.Count; k++)
                                {
                                    // Later files are added row by row through LoadDataRow. Values
                                    // are taken by column position, so every file's SY0B must have
                                    // the same column order.
                                    object[] dRow = new object[dsTrnsfr.Tables["SY0B"].Columns.Count];

                                    for (int j = 0; j < dsTrnsfr.Tables["SY0B"].Columns.Count; j++)
                                    {
                                        dRow[j] = dsTrnsfr.Tables["SY0B"].Rows[k][dsTrnsfr.Tables["SY0B"].Columns[j]];
                                    }

                                    dsFiles.Tables[dsTrnsfr.Tables["SY0B"].TableName].LoadDataRow(dRow, true);
                                }
                            }

                            fileFound = true;
                        }
                        else
                        {
                            TxMessageDialog.Show("Error deserializing Data for file name " + file.Name);
                        }
                    }
                }
                else if(!file.FullName.ToUpper().Contains("BAK"))
                {
                    TxMessageDialog.Show("File not found! File name:" + file.Name);
                }
            }

            if (fileFound)
            {
                // SY0B is renamed DETAIL and its view is sorted by SY0B_FNAME, which puts equal
                // names next to each other. One pass then adds a FILE row only when the name
                // changes. Example: names B, A, A give FILE rows A and B, each with the SY0B_CDTE
                // of the first row seen for it and MERGED set to 'False'.
                dsFiles.Tables["SY0B"].TableName = "DETAIL";
                DataTable dtFiles = new DataTable("FILE");
                DataColumn mergedCol = new DataColumn("MERGED", typeof(string));
                DataColumn filenameCol = new DataColumn("SY0B_FNAME", typeof(string));
                DataColumn cdteCol = new DataColumn("SY0B_CDTE", typeof(DateTime));
                dtFiles.Columns.Add(filenameCol);
                dtFiles.Columns.Add(cdteCol);
                dtFiles.Columns.Add(mergedCol);
                dsFiles.Tables["DETAIL"].DefaultView.Sort = "SY0B_FNAME";
                string filename = "";

                foreach (DataRowView cl in dsFiles.Tables["DETAIL"].DefaultView)
                {
                    if (filename != (string)cl["SY0B_FNAME"])
                    {
                        filename = (string)cl["SY0B_FNAME"];
                        DataRow dr = dtFiles.NewRow();
                        dr["MERGED"] = "False";
                        dr["SY0B_FNAME"] = cl["SY0B_FNAME"];
                        dr["SY0B_CDTE"] = cl["SY0B_CDTE"];
                        dtFiles.Rows.Add(dr);
                    }
                }

                dsFiles.Tables.Add(dtFiles);
            }

            return dsFiles;
        }

        /// <summary>
        /// Returns the span in seconds, rounded to three decimals, followed by ' seconds.'. If
        /// either time is DateTime.MinValue the result is 0. decimal.Round rounds halves to even,
        /// so 1.2345 s gives '1.234 seconds.' and 1.23456 s gives '1.235 seconds.'.
        /// </summary>
        public static string GetElapsedTime(DateTime startTime, DateTime endTime)
        {
            TimeSpan elapsedTime = TimeSpan.Zero;

            if (startTime != DateTime.MinValue && endTime != DateTime.MinValue)
                elapsedTime = endTime - startTime;

            decimal totalSeconds = System.Convert.ToDecimal(elapsedTime.TotalSeconds);
            //round off 3 decimal points
            totalSeconds = decimal.Round(totalSeconds, 3);

            return totalSeconds.ToString() + " seconds.";
        }

        /// <summary>
        /// Returns the columns used to identify a row in generated WHERE clauses, and a declared
        /// dt.PrimaryKey takes precedence. Otherwise a table carrying the action column is keyed on
        /// CM03_CUST alone, with the single entry left null if that column is absent. Any other
        /// table uses every one of its columns, so a match requires all values to be equal. A table
        /// with no columns gives an empty array.
        /// </summary>
        public static DataColumn[] GetTablePrimaryKeys(DataTable dt)
        {
            DataColumn[] primarykeys = null;

            if (dt.PrimaryKey.Length > 0)
            {
                primarykeys = dt.PrimaryKey;
            }
           else if (dt != null && dt.Columns.Count > 0)
            {
                if (dt.Columns.Contains(_ACTION_COLUMN))
                {
                    primarykeys = new DataColumn[1];
                    for (int idx = 0; idx < dt.Columns.Count; idx++)
                    {
                        if (dt.Columns[idx].ColumnName == "CM03_CUST")
                        {
                            primarykeys[0] = dt.Columns[idx];
                            break;
                        }
                    }//leave the _ACTION_COLUMN out as its not physical to the data
                }
                else
                {
                    primarykeys = new DataColumn[dt.Columns.Count];
                    for (int idx = 0; idx < dt.Columns.Count; idx++)
                    {
                        if (dt.Columns[idx].ColumnName != _ACTION_COLUMN)
                        {
                            primarykeys[idx] = dt.Columns[idx];
                        }
                    }
                }
            }
            else
            {
                primarykeys = new DataColumn[0];
            }

            return primarykeys;
        }

        /// <summary>
        /// Creates the folder along with any absent parent folders, and returns false instead of
        /// throwing on any error.
        /// </summary>
        private static bool CreateDirs(string folderPath)
        {
            try
            {
                DirectoryInfo path = new DirectoryInfo(folderPath);

                if (path.Exists == false)
                {
                    path.Create();
                }
            }
            catch (Exception)
            {

                return false;
            }
            return true;

        }
    }
}
