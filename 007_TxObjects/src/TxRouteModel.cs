/*
 * Loads one route model by ID from RMODH, RMODS and RMODD, then applies it to the company database
 * or reverses it. The integer constructor opens the connection and fills the route lists, and
 * every later method builds its SQL from _routeModelID and those lists. BackupModelTables copies
 * the affected RM02, RM03, RM18, RM99, RPLANH and RPLAND rows into tables named with the model ID.
 * ModelUndo and ValidateDBforUndo read those tables back, and CheckIfBackupsExist and
 * DropBackupTables deal with copies left from earlier runs. Failures return false and keep the
 * database message in modelExceptionText.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Windows.Forms;
using MelveZo.TxLogging;


namespace TxObjects
{
    /// <summary>
    /// Keeps one model's header values and route lists in memory. The list properties return the
    /// same List objects held in the fields, so anything added through them also changes the route
    /// strings that the SQL builders use.
    /// </summary>
    public class TxRouteModel
    {
        /// <summary>
        /// -1 means no model is loaded. The int constructor replaces it only for IDs above zero, so
        /// 0 or a negative ID leaves -1 and empty lists.
        /// </summary>
        protected int _routeModelID = -1;       
        protected string _routeModelName = "";
        /// <summary>
        /// Holds RMODH_STATUS as it was read at load time. SetModelStatus writes the database but
        /// leaves this field unchanged.
        /// </summary>
        protected string _routeModelStatus = "";
        protected string _routeModelType = "";
        /// <summary>
        /// A two-letter code (FC, RR or RO) that LoadRouteModel derives from CD14_ROUTESHEETID
        /// rather than reading from a column.
        /// </summary>
        protected string _routeModelIITType = "";
        /// <summary>
        /// Route numbers from RMODS_ROUT in row order. Blank and zero values are skipped, so each
        /// entry is a real route number.
        /// </summary>
        protected List<int> _routeModelRoutes = new List<int>();
        /// <summary>
        /// The distinct RMODD_NEWROUTE values of this model. This list is filled only when the
        /// model has at least one RMODS row.
        /// </summary>
        protected List<int> _routeModelNewRoutes = new List<int>();
        protected List<string> _routeModelDisposalSites = new List<string>();
        /// <summary>
        /// Set to the exception message when a backup, implementation or undo batch throws.
        /// Implementation and ModelUndo reset it to empty only after their main batch succeeds.
        /// </summary>
        protected string _routeModelExceptionText = "";
        /// <summary>
        /// Locks added by GetRecordLocks. They are kept so that ReleaseRecordLocks can free them
        /// later.
        /// </summary>
        protected List<TxPrgmRecLocks> _routeModelRecordLocks = new List<TxPrgmRecLocks>();
        /// <summary>
        /// Only the int constructor creates this object. After the parameterless constructor it
        /// stays null, so only the properties can be used on such an instance.
        /// </summary>
        protected MelveZo.Database _db_Company;
        public int modelID { get { return _routeModelID; } }
        public string modelName { get { return _routeModelName; } }
        public string modelStatus { get { return _routeModelStatus; } }
        public string modelRouteType { get { return _routeModelType; } }
        public string modelIITRouteType { get { return _routeModelIITType; } }
        public List<int> modelRoutes { get { return _routeModelRoutes; } }
        public List<int> modelNewRoutes { get { return _routeModelNewRoutes; } }
        public List<string> modelDisposalSites { get { return _routeModelDisposalSites; } }

        public string modelExceptionText { get { return _routeModelExceptionText; } }
        public List<TxPrgmRecLocks> modelRecordLocks { get { return _routeModelRecordLocks; } }

        /// <summary>
        /// The values are numbered from 0 in declaration order, so Deprecated is 5. The SQL in this
        /// class compares RMODH_STATUS with single letters, not with these numbers.
        /// </summary>
        public enum RouteModelStatus
        {
            Created = 0,
            Loaded,
            Updated,
            Notified,
            Implemented,
            Deprecated
        }

     
        /// <summary>
        /// Gives an unloaded model with no database object and empty lists.
        /// </summary>
        public TxRouteModel()
        {
            _routeModelID = -1;
        }

        /// <summary>
        /// Opens the company database with the logged-in user's server, credentials and company
        /// database name, even when routeModelID is not positive. Only a positive ID triggers the
        /// load.
        /// </summary>
        public TxRouteModel(int routeModelID)
        {
            _db_Company = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP);
            if (routeModelID > 0)
            {
                _routeModelID = routeModelID;
                // LoadRouteModel queries through the connection created above, so the connection
                // has to exist before this call.
                LoadRouteModel();                
            }            
        }

        /// <summary>
        /// Fills the header fields from RMODH joined to CD14, then the route and disposal-site
        /// lists from RMODS, then the new-route list from RMODD. If no RMODH row matches, the
        /// header fields keep their empty defaults but the RMODS and RMODD reads still run. The
        /// lists are appended to and never cleared, so a second call would duplicate entries.
        /// </summary>
        private void LoadRouteModel()
        {
            string sql = "SELECT * FROM RMODH" +
                " LEFT OUTER JOIN CD14 ON RMODH_RTYPE = CD14_CODE" +
                " WHERE RMODH_ID = " + _routeModelID;

            DataView dv = _db_Company.GetDataView(sql,"RMODH");

            if(dv.Count > 0)
            {
                _routeModelName = dv[0]["RMODH_NAME"].ToString();
                _routeModelStatus = dv[0]["RMODH_STATUS"].ToString();
                _routeModelType = dv[0]["RMODH_RTYPE"].ToString();
                // CD14 is left-joined, so a route type without a CD14 row gives an empty id here,
                // and the switch below sends that to its default branch.
                string routeSheetId = dv[0]["CD14_ROUTESHEETID"].ToString();

                // Maps the sheet id to the IIT type. "1" gives FC, "2" or "5" give RR, and "3" or
                // any other value, including an empty one, gives RO.
                switch (routeSheetId)
                {
                    case "3":
                    default:
                        _routeModelIITType = "RO";
                        break;

                    case "1":
                        _routeModelIITType = "FC";
                        break;
                    case "2":
                    case "5":
                        _routeModelIITType = "RR";
                        break;
                }
 
            }

            // The route and disposal-site lists both come from this one result, and RMODS_LINK
            // ties each row to the model header.
            sql = "SELECT * FROM RMODS WHERE RMODS_LINK = " + _routeModelID;
            dv = _db_Company.GetDataView(sql, "RMODS");

            // The RMODD query is nested inside this check. A model with no RMODS rows therefore
            // gets no new routes, and Implementation, ModelUndo and ValidateDBforUndo then return
            // false straight away.
            if (dv.Count > 0)
            {
                // The row filter drops null routes, and the test below also rejects empty strings
                // and 0. A route value that is not numeric would make Convert.ToInt32 throw during
                // the load.
                dv.RowFilter = "RMODS_ROUT IS NOT NULL";
                foreach(DataRowView row in dv)
                {
                    if (row["RMODS_ROUT"] != null && row["RMODS_ROUT"] != DBNull.Value && row["RMODS_ROUT"].ToString() != "" && Convert.ToInt32(row["RMODS_ROUT"]) != 0)
                    {
                        _routeModelRoutes.Add(Convert.ToInt32(row["RMODS_ROUT"]));
                    }
                }

                // Setting a new RowFilter replaces the route filter. The loop therefore sees every
                // RMODS row that has a disposal site, whether or not it has a route.
                dv.RowFilter = "RMODS_DSTE IS NOT NULL";
                foreach (DataRowView row in dv)
                {
                    if (row["RMODS_DSTE"] != null && row["RMODS_DSTE"] != DBNull.Value && row["RMODS_DSTE"].ToString() != "")
                    {
                        _routeModelDisposalSites.Add(row["RMODS_DSTE"].ToString());
                    }
                }

                // DISTINCT keeps each target route once, so modelNewRoutes has no duplicates. The
                // test below also skips null, empty and zero values.
                sql = "select distinct RMODD_NEWROUTE as AFTER_ROUTE from rmodd where rmodd_link = " + _routeModelID;
                DataView newRoutes = _db_Company.GetDataView(sql, "routes");

                if (newRoutes.Count > 0)
                {
                    foreach (DataRowView row in newRoutes)
                    {
                        if (row["AFTER_ROUTE"] != null && row["AFTER_ROUTE"] != DBNull.Value && row["AFTER_ROUTE"].ToString() != "" && Convert.ToInt32(row["AFTER_ROUTE"]) != 0)
                        {
                            _routeModelNewRoutes.Add(Convert.ToInt32(row["AFTER_ROUTE"]));
                        }
                    }
                }
            }
            
        }


        private bool compareRM02()
        {
            return true;
        }

        /// <summary>
        /// Joins the new routes into a comma list for SQL IN clauses. Wrapping both the list and
        /// the candidate in commas makes the test match whole numbers only. For [101, 10, 101], 10
        /// is added because ",101," does not contain ",10,", and the second 101 is skipped, which
        /// gives "101,10". An empty list gives an empty string, and every caller treats that as
        /// failure.
        /// </summary>
        private string buildNewRouteString()
        {
            string routeString = "";

            for (int i = 0; i < _routeModelNewRoutes.Count; i++)
            {
                if (!("," + routeString + ",").Contains("," + _routeModelNewRoutes[i].ToString() + ","))
                {
                    if (routeString.Length > 0)
                    {
                        routeString += ("," + _routeModelNewRoutes[i].ToString());
                    }
                    else
                    {
                        routeString = _routeModelNewRoutes[i].ToString();
                    }
                }
                
            }
            return routeString;
        }

        /// <summary>
        /// Returns true when any of the seven backup tables for this model exists as a user table.
        /// Each UNION branch yields one row holding 1, and UNION removes duplicates, so the view
        /// has 0 or 1 rows. For model 42 it checks RM02_42, RM03_42, RM18_42, RM99_42, RM02B_42,
        /// RPLANH_42 and RPLAND_42.
        /// </summary>
        public bool CheckIfBackupsExist()
        {
            string idStr = "_" + _routeModelID.ToString();
            string sql = "select 1 as cnt from dbo.sysobjects where id = object_id(N'" + "[dbo].[RM02" + idStr + "]') and OBJECTPROPERTY(id, N'IsUserTable') = 1 ";
            sql += " union ";
            sql += "select 1 as cnt from dbo.sysobjects where id = object_id(N'" + "[dbo].[RM03" + idStr + "]') and OBJECTPROPERTY(id, N'IsUserTable') = 1 ";
            sql += " union ";
            sql += "select 1 as cnt from dbo.sysobjects where id = object_id(N'" + "[dbo].[RM18" + idStr + "]') and OBJECTPROPERTY(id, N'IsUserTable') = 1 ";
            sql += " union ";
            sql += "select 1 as cnt from dbo.sysobjects where id = object_id(N'" + "[dbo].[RM99" + idStr + "]') and OBJECTPROPERTY(id, N'IsUserTable') = 1 ";
            sql += " union ";
            sql += "select 1 as cnt from dbo.sysobjects where id = object_id(N'" + "[dbo].[RM02B" + idStr + "]') and OBJECTPROPERTY(id, N'IsUserTable') = 1 ";
            sql += " union ";
            sql += "select 1 as cnt from dbo.sysobjects where id = object_id(N'" + "[dbo].[RPLANH" + idStr + "]') and OBJECTPROPERTY(id, N'IsUserTable') = 1 ";
            sql += " union ";
            sql += "select 1 as cnt from dbo.sysobjects where id = object_id(N'" + "[dbo].[RPLAND" + idStr + "]') and OBJECTPROPERTY(id, N'IsUserTable') = 1 ";

            DataView dv = _db_Company.GetDataView(sql, "tbl");

            if (dv.Count > 0)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Drops whichever of the seven backup tables exist, in one batch. Each DROP is guarded by
        /// its own existence test, so missing tables are skipped and the call can be repeated
        /// without error. Nothing here checks whether an undo still needs the tables.
        /// </summary>
        public void DropBackupTables()
        {
            string sql = "";
            string idStr = "_"+_routeModelID.ToString();

            sql += " IF exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[RM02" + idStr + "]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)\n" +
                        "BEGIN\n" +
	                        "DROP TABLE [RM02" + idStr + "]\n" +
                        "END ";
            sql += " IF exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[RM03" + idStr + "]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)\n" +
                        "BEGIN\n" + 
	                        "DROP TABLE [RM03"+idStr+"]\n" +
                        "END ";

            sql += " IF exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[RM18" + idStr + "]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)\n" +
                        "BEGIN\n" + 
	                        "DROP TABLE [RM18" + idStr + "]\n" +
                        "END ";

            sql += " IF exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[RM99" + idStr + "]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)\n" +
                        "BEGIN\n" + 
	                        "DROP TABLE [RM99" + idStr + "]\n" +
                        "END ";

            sql += " IF exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[RM02B" + idStr + "]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)\n" +
                        "BEGIN\n" + 
	                        "DROP TABLE [RM02B" + idStr + "]\n" +
                        "END ";

            sql += " IF exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[RPLANH" + idStr + "]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)\n" +
                        "BEGIN\n" + 
	                        "DROP TABLE [RPLANH" + idStr + "]\n" +
                        "END ";

            sql += " IF exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[RPLAND" + idStr + "]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)\n" +
                        "BEGIN\n" + 
	                        "DROP TABLE [RPLAND" + idStr + "]\n" +
                        "END ";

            _db_Company.ExecuteSqlNonQuery(sql);
        }

        /// <summary>
        /// Copies every row the implementation can change into tables named after the model ID, in
        /// one transaction with XACT_ABORT on. A runtime error in any statement rolls back every
        /// copy and surfaces here as an exception, so the method returns false with the message
        /// stored. SELECT INTO creates each target table and fails if it already exists, so when
        /// CheckIfBackupsExist is true, DropBackupTables has to run before this.
        /// </summary>
        public bool BackupModelTables()
        {
            string idStr = "_" + _routeModelID.ToString();
            string sql = "" + 
            "  SET XACT_ABORT ON ;\n" +
            "BEGIN TRANSACTION ;";
            string nstrings = "";


            // nstrings collects the current routes plus each new route not already listed, so the
            // backup covers calls on both source and target routes. For example, routes [101, 102]
            // and new routes [102, 205] give "101,102,205". If both lists are empty, the IN
            // clauses become IN (), SQL Server rejects the batch, and the method returns false.
            if (_routeModelRoutes != null)
            {
                for (int i = 0; i < _routeModelRoutes.Count; i++)
                {
                    if (nstrings.Length > 0)
                    {
                        nstrings += "," + _routeModelRoutes[i];
                    }
                    else
                    {
                        nstrings = ("" + _routeModelRoutes[i]);
                    }
                }
            }
            if (_routeModelNewRoutes != null)
            {
                for (int i = 0; i < _routeModelNewRoutes.Count; i++)
                {
                    // This uses the same comma-wrapped containment test as buildNewRouteString, so
                    // 10 is not mistaken for part of 101.
                    if (!("," + nstrings + ",").Contains("," + _routeModelNewRoutes[i].ToString() + ","))
                    {
                        if (nstrings.Length > 0)
                        {
                            nstrings += "," + _routeModelNewRoutes[i];
                        }
                        else
                        {
                            nstrings = ("" + _routeModelNewRoutes[i]);
                        }
                    }
                }
            }

            sql += "SELECT * INTO RM02" + idStr + " FROM rm02 " +
                                  "where rm02_numb IN (" + nstrings + ") ";
            // RM02B and RM18 rows are selected through their RM02 parent, so only rows whose
            // parent call is on one of the listed routes are copied.
            sql += "SELECT RM02B.* INTO RM02B" + idStr + " FROM rm02B " +
                                  "left outer join rm02 on rm02_id = rm02b_callid " +
                                  "where rm02_numb IN (" + nstrings + ") ";
            // Only RM03 rows with a whole-number sequence and no RM09 row for the same date and
            // route are copied. These are the same rows that Implementation later shifts, moves or
            // deletes, and the rows ModelUndo restores.
            sql += "SELECT RM03.* INTO RM03" + idStr + " FROM rm03 " +
                                 " left outer join rm09 on RM09_DATE=RM03_DATE and RM03_ROUT=RM09_ROUT" +
                                "                            where rm03_rout IN (" + nstrings + ") and RM03_SEQU=FLOOR(RM03_SEQU) and RM09_DATE is null ";
            sql += "SELECT RM18.* INTO RM18" + idStr + " FROM rm18 " +
                                "left outer join rm02 on rm02_id = rm18_link " +
                                "where rm02_numb IN (" + nstrings + ") ";
            // RM99 rows are taken through RMODD, and RMODD_ID is added as an extra column. As a
            // result only services referenced by this model's rows are saved, each tagged with its
            // model row.
            sql += " SELECT RM99.*, RMODD_ID INTO RM99" + idStr + " FROM rm99 " + 
                    "left outer join rmodd on rmodd_rm99id = rm99_id where rmodd_link = " + _routeModelID.ToString();

            // RPLANH_<ID> starts with the model's own plans, the rows whose RPLANH_RMODHID equals
            // this model.
            sql += " SELECT * INTO RPLANH" + idStr + " FROM RPLANH where rplanh_rmodhid = " + _routeModelID.ToString();
             
            // Adds the production plans (RPLANH_RMODHID null) for the routes that have model
            // plans, keeping their IDs. SELECT INTO carries the identity column into the new
            // table, so IDENTITY_INSERT must be on to insert explicit RPLANH_ID values. ModelUndo
            // later tells model plans from production plans by RPLANH_RMODHID.
            sql += 
            " SET IDENTITY_INSERT RPLANH" + idStr + " ON; \n" +
            "INSERT INTO RPLANH" + idStr + "\n" +
            "(RPLANH_ID, RPLANH_CODE, RPLANH_NAME, RPLANH_ROUTE, RPLANH_CREATEBY, RPLANH_EFFCDTE," +
            "RPLANH_AB,RPLANH_WEEKDTE,RPLANH_CREATEFROM, RPLANH_CREATEDTE, RPLANH_ACTIVE, RPLANH_RMODHID)\n" +
            "SELECT existplan.RPLANH_ID, existplan.RPLANH_CODE, existplan.RPLANH_NAME, existplan.RPLANH_ROUTE, existplan.RPLANH_CREATEBY, existplan.RPLANH_EFFCDTE," +
            "existplan.RPLANH_AB,existplan.RPLANH_WEEKDTE,existplan.RPLANH_CREATEFROM, existplan.RPLANH_CREATEDTE, existplan.RPLANH_ACTIVE, existplan.RPLANH_RMODHID FROM (SELECT * FROM RPLANH where rplanh_rmodhid is null)existplan inner join (SELECT * FROM RPLANH where rplanh_rmodhid=" + _routeModelID.ToString() + ")modelplan on modelplan.RPLANH_ROUTE = existplan.RPLANH_ROUTE   ";

            // Copies only plan details that point at this model's RMODD rows through
            // RPLAND_RMODDID, with RMODD_ID added to each copy.
            sql += " SELECT RPLAND.*, RMODD_ID INTO RPLAND" + idStr + " FROM RPLAND left outer join rmodd on rmodd_id = rpland_rmoddid where rmodd_link = " + _routeModelID.ToString();

            sql += " COMMIT; ";

            try
            {
                 _db_Company.ExecuteSqlNonQuery(sql);
            }
            catch(Exception er)
            {
                _routeModelExceptionText = er.Message;
                return false;
            }
             return true;
        }

        /// <summary>
        /// Applies the model to live data in one batch sent as a single transaction, then marks
        /// other models that share its routes as deprecated in a second batch. Returns false before
        /// any SQL runs when there are no new routes. Also returns false on any exception, with the
        /// text kept, or when the batch reports -1 or no result.
        /// </summary>
        public bool Implementation()
        {
            string sql = "";
            // Appended after each statement. A nonzero @@ERROR jumps to the on_error label in the
            // tail, which skips every remaining statement.
            string iferror = ""+
                " \n"+
            "IF @@ERROR <> 0 GOTO on_error \n"+
            "\n";
            string beginTran = " BEGIN TRANSACTION ";
            // On success the tail commits and selects 1, and that is the value ExecuteScalar
            // returns. Execution then falls through to on_error, but @@TRANCOUNT is 0 after the
            // commit, so no rollback runs. After a jump, the tail rolls back and selects -1
            // instead.
            string commitTran =
                "  COMMIT TRANSACTION\n" +
                "                        select 1\n" +
                "                        on_error:       \n" +
                "                        IF @@TRANCOUNT > 0\n" +
                "                        begin\n" +
                "                            ROLLBACK TRANSACTION \n" +
                "                            select -1\n" +
                "                        end";


            // Both the renumbering and the sequence parking below filter on strRoutes. Parking
            // negates positive RM02 sequences and shifts negative ones down by 5000, so 12 becomes
            // -12 and -3 becomes -5003. This leaves the positive numbers free for the model's
            // sequences.
            string strRoutes = buildNewRouteString();
            
            // With no target routes every IN clause would be empty, so the method stops before
            // building or sending any SQL.
            if (strRoutes.Length == 0)
            {
                return false;
            }

            // Copies this model's RMODD rows into #temp_RMODD and renumbers tempsequ for each
            // unheld row on a target route. The new value is the count of unheld RMODD rows with
            // sequence 0 on that route, plus the row's number within the route when ordered by
            // RMODD_NEWSEQU. With rows 0, 0, 5 and 7 and that count at 2, the row numbers 1 to 4
            // become 3, 4, 5 and 6, so unsequenced rows come first. Held rows keep tempsequ equal
            // to RMODD_NEWSEQU.
            sql += " SELECT *, rmodd_newsequ as tempsequ INTO #temp_RMODD " +
                "FROM RMODD " +
                "WHERE RMODD_LINK = " + _routeModelID + " " +
                "ORDER BY RMODD_NEWROUTE, RMODD_NEWSEQU\n\n" +
                "UPDATE #temp_RMODD\n" +
                "SET #temp_RMODD.tempsequ = newsequ\n" +
                "from\n"+
                "(\t\n"+
                "	select isnull(unseq,0) + increment  as newsequ,x.rmodd_newsequ,x.rmodd_newroute, x.rmodd_id\n" +
	            "	from(\n" +
                "	    select *,row_number() over(partition by rmodd_newroute order by rmodd_newsequ) as increment from (select * from rmodd where rmodd_link =" + _routeModelID + " and rmodd_hold <> 1)rmodd )x\n" +
        	    "	    left outer join (select count(rmodd_newsequ) as unSeq, rmodd_newroute from rmodd where RMODD_NEWSEQU = 0 and rmodd_hold <> 1 group by rmodd_newroute)unseq on unseq.rmodd_newroute = x.rmodd_newroute\n" +
                "	   where x.rmodd_newroute in (" + strRoutes + ") \n" +
                ")z where z.rmodd_id = #temp_RMODD.rmodd_id " + iferror;
             
            // Delete Customers/Calls From Routes in the Route Model that are no Longer There.
            sql += " DELETE FROM RM02 WHERE RM02_CUST = 0 AND RM02_NUMB in (" + strRoutes + ") " + iferror;

            //set RM02_SEQU to negative so we can find them later for updating
            sql += " UPDATE RM02 SET RM02_SEQU = case when rm02_sequ < 0 then rm02_sequ-5000 else RM02_SEQU * (-1) end WHERE RM02_NUMB in ("+ strRoutes + ") " + iferror;

            // Insert Holiday for Routes in the Route Model
            sql += " INSERT INTO RM02(RM02_NUMB, RM02_SEQU, RM02_CUST, RM02_SITE, RM02_SERV, RM02_QTY) \n" +
                "SELECT RMODD_NEWROUTE, #temp_RMODD.tempsequ, RMODD_CUST, RMODD_SITE, RMODD_SERV, RMODD_QTY \n" +
                "FROM #temp_RMODD\n" +
                "WHERE RMODD_CUST = 0" + iferror;

            // History all calls that can be currently moved if needed
            sql += " update rm03 set RM03_SEQU= rm03_sequ-5000 \n" +
                                    "where RM03_ROUT in (" + strRoutes + ")\n" +
                                        "and RM03_LOGID in ( select RM03_LOGID " + 
			                                            "from rm03 " + 
			                                            "left outer join rm09 on RM09_DATE=RM03_DATE and RM03_ROUT=RM09_ROUT " +
			                                            "where RM03_SEQU=FLOOR(RM03_SEQU) and RM09_DATE is null ) " + iferror;

            // Moves each existing call linked to an unheld model row to its target route and
            // computed sequence. This overwrites the negative sequence set earlier, so any call
            // still negative afterwards was not placed by the model. Rows with RMODD_HOLD = 1 are
            // left to the hold steps further down.
            sql += " UPDATE rm02 SET rm02.rm02_numb = #temp_RMODD.RMODD_NEWROUTE, rm02.rm02_sequ = #temp_RMODD.tempsequ\n" +
                                   "FROM RM02\n" +
                                   "INNER JOIN #temp_RMODD ON rm02.rm02_id = #temp_RMODD.RMODD_RM02ID\n" +
                                   "WHERE RMODD_RM02ID IS NOT NULL AND RMODD_HOLD = 0 AND RMODD_LINK = "+_routeModelID+iferror;

            // Moves the scheduled RM03 entries of linked calls only when the old and new route
            // numbers start with the same digit. A move from 1204 to 1310 qualifies and one from
            // 1204 to 2301 does not. Entries left behind because the first digit differs are
            // deleted later if dated at or after the current time. Only entries with a whole
            // sequence and no RM09 row are touched.
            sql += " UPDATE RM03 \n" +
                                "SET \n" +
	                            "    RM03_ROUT=#temp_RMODD.RMODD_NEWROUTE,\n" +
	                            "    RM03_SEQU=#temp_RMODD.tempsequ\n" +
                                "from rm03\n" +
                                "inner join #temp_RMODD on rm03_callid = #temp_RMODD.RMODD_RM02ID\n" +
                                 "    where RMODD_RM02ID IS NOT NULL AND SUBSTRING(cast(rm03_ROUT as varchar(4)),1,1) = SUBSTRING(cast(rmodd_newroute as varchar(4)),1,1) \n" +
                                        "AND RM03_LOGID in ( select RM03_LOGID from rm03 \n" +
						                                   "left outer join rm09 on RM09_DATE=RM03_DATE and RM03_ROUT=RM09_ROUT\n" +
						                                   "where RM03_SEQU=FLOOR(RM03_SEQU) and RM09_DATE is null  ) "+ iferror;

            // Remove Any Holidays that are replacing real services
            sql += " delete RM18\n" +
                                "from RM18\n" +
                                "inner join #temp_RMODD on RMODD_RM02ID=RM18_LINK\n" +
                                "where RMODD_NEWSEQU <> 0 and RMODD_RM02ID is not null and rmodd_hold <> 1 and RMODD_LINK = " +_routeModelID + iferror;

            // Add Holiday Marker to Any New Holidays
            sql += " insert into RM18(rm18_link, rm18_date)\n" +
                                "select rm02_id, getdate() from rm02    \n" +
                                "inner join #temp_RMODD on RMODD_RM02ID=rm02_id\n" +
                                "left outer join rm18 on rm18_link = rm02_id\n" +
                                "where rm18_link is null and RMODD_NEWSEQU = 0 and RMODD_RM02ID is not null and rmodd_hold <> 1 and RMODD_LINK = " + _routeModelID + iferror;


            // Delete Calls From Old Route that Were Not Moved
            sql += " delete rm03\n" +
                                    "where rm03_callid in (\tselect rmodd_rm02id \n" + 
					                                        "from #temp_RMODD \n" +
                                                            "inner join rm02 on rmodd_rm02id = rm02_id\n" +
					                                        "where rmodd_hold <> 1 and rmodd_rm02id is not null and SUBSTRING(cast(rm02_numb as varchar(4)),1,1) <> SUBSTRING(cast(rmodd_newroute as varchar(4)),1,1)\n" +
                                                            "and rmodd_link = " + _routeModelID + "\n" +
					                                         ") " +
                                        "and RM03_LOGID in (	select RM03_LOGID from rm03 \n" +
                                                            "left outer join rm09 on RM09_DATE=RM03_DATE and RM03_ROUT=RM09_ROUT\n" +
                                                            "where RM03_SEQU=FLOOR(RM03_SEQU) and RM09_DATE is null and RM03_DATE >= GETDATE()\n" +
					                                        ") " + iferror;

            //Add Any New Services into the Route
            sql += " insert into rm02(rm02_numb, rm02_sequ, rm02_cust, rm02_site, rm02_serv, rm02_qty, rm02_actv) \n" +
                                "select rmodd_newroute, tempsequ, rmodd_cust, rmodd_site, rmodd_serv, rmodd_qty, rmodd_actv from #temp_RMODD\n" +
                                "where rmodd_rm99id is not null and rmodd_hold <> 1 and rmodd_newsequ <> 0 and rmodd_link = " + _routeModelID + iferror;

            // Remove Any Services From Routes
            sql += " delete rm99 from rm99\n" +
                                "inner join #temp_RMODD on rmodd_rm99id = rm99_id\n" +
                                "where rmodd_rm99id is not null and rmodd_hold <> 1 and rmodd_newsequ <> 0 and rmodd_link = " + _routeModelID + iferror;

            // Put Any Held Services Out of Route
            sql += " insert into rm99(rm99_cust, rm99_site, rm99_serv, rm99_actv, rm99_sdte, rm99_type)\n" +
                                "select rmodd_cust, rmodd_site, rmodd_serv, rmodd_actv, cm05_effd, 1 from #temp_RMODD \n" +
                                "left outer join cm05 on cm05_cust = rmodd_cust and cm05_site = rmodd_site and cm05_serv = rmodd_serv where rmodd_hold = 1 and rmodd_link = " + _routeModelID.ToString() + iferror;

            // Add Back Holidays On Service Getting Back On
            sql += " insert into RM18(rm18_link, rm18_date)\n" +
                                "select rm02_id, getdate() from rm02    \n" +
                                "inner join #temp_RMODD on rmodd_newroute = rm02_numb and tempsequ = rm02_sequ and rmodd_cust = rm02_cust and rmodd_site = rm02_site and rmodd_serv = rm02_serv and rmodd_actv = rm02_actv\n" +
                                "left outer join rm18 on rm18_link = rm02_id\n" +
                                "where rm18_link is null and RMODD_NEWSEQU = 0 and RMODD_RM99ID is not null and rmodd_hold <> 1 and RMODD_LINK = " + _routeModelID + iferror;

            // Remove Any Services That Are Getting Held
            sql += " delete rm02 from rm02   \n" +
                                "inner join #temp_RMODD on rmodd_rm02id = rm02_id\n" +
                                "where rmodd_hold = 1 and rmodd_link = " + _routeModelID + iferror;

            //Remove Any Holidays For The Above Getting Held
            sql += " delete rm18 from rm18   \n" +
                                "inner join #temp_RMODD on rmodd_rm02id = rm18_link\n" +
                                "where rmodd_hold = 1 and rmodd_link = " + _routeModelID + iferror;

            // Update the route plans to new holding areas - They will be getting updated when routes are notified.
            sql += " UPDATE RPLANH\n" +
                "SET RPLANH.RPLANH_ACTIVE = 0\n" +
                "FROM RPLANH \n" +
                "LEFT OUTER JOIN RMODS ON RPLANH_ROUTE = RMODS_ROUT\n" +
                "INNER JOIN (SELECT RPLANH_ROUTE FROM RPLANH WHERE RPLANH_RMODHID = "+_routeModelID+")RMP ON RMODS_ROUT = RMP.RPLANH_ROUTE\n" +
                "WHERE RPLANH_RMODHID IS NULL AND RPLANH_ACTIVE = 1 " + iferror;

            //Remove Any RPlanDs for Hold
            sql += " delete rpland from rpland   \n" +
                                    "inner join #temp_RMODD on rmodd_id = rpland_rmoddid\n" +
                                    "where rmodd_hold = 1 and rmodd_link = " + _routeModelID + iferror;
            // Update RPlanD's Rm02 Links
            sql += " UPDATE RPLAND\n" +
                "SET\n" +
                "    RPLAND.RPLAND_RM02ID = RMODD.RMODD_RM02ID,\n" +
                "    RPLAND.RPLAND_RMODDID = null\n" +
                "FROM\n" +
                "    RPLAND \n" +
                "    INNER JOIN RMODD ON RPLAND.RPLAND_RMODDID = RMODD.RMODD_ID\n" +
                "WHERE\n" +
		        "    RMODD.RMODD_LINK = "+ _routeModelID + " and RMODD.RMODD_RM02ID IS NOT NULL and RPLAND.RPLAND_RMODDID IS NOT NULL " + iferror;
            
            // Update RPlanD's Rm02 Links
            sql += " UPDATE RPLAND\n" +
                "SET\n" +
                "    RPLAND.RPLAND_RM02ID = RM02.RM02_ID,\n" +
                "    RPLAND.RPLAND_RMODDID = null\n" +
                "FROM\n" +
                "    RPLAND \n" +
                "    INNER JOIN #temp_RMODD on rmodd_id = rpland_rmoddid\n" +
                "    INNER JOIN RM02 ON RM02_NUMB = #TEMP_RMODD.RMODD_NEWROUTE AND #TEMP_RMODD.TEMPSEQU = RM02_SEQU\n" +
                "WHERE\n" +
		        "#TEMP_RMODD.RMODD_LINK = " + _routeModelID + " and #TEMP_RMODD.RMODD_RM99ID IS NOT NULL and RPLAND.RPLAND_RMODDID IS NOT NULL " + iferror;

            // Clear Any RPlanH's for model links.
            sql += " UPDATE RPLANH SET RPLANH_RMODHID = NULL WHERE RPLANH_RMODHID = " + _routeModelID + iferror;

           _db_Company.ExecuteSqlNonQuery("  insert into MELTEREN_LOGGING.dbo." + MelveZo.User.strLoggedInCompanyCode + "_LOG (log_type,log_date,log_user,log_termid,log_notes,log_cust,log_site,log_serv,log_callid,log_bval,log_aval)\n" +
                                                    "select 23,GETDATE(),'" + MelveZo.User.strUserId.Replace("'", "''") + "','" + MelveZo.User.sTerminalID.Replace("'", "''") + "','User: " + MelveZo.User.strUserId.Replace("'", "''") + " via Route Model Implementation (Moved to unsequenced due to sequence number 0 in implemented Route Model), Cust: ' +\n" +
                                                    "    cast(rm02.rm02_cust as varchar(6)) + ' Site: ' + CAST(rm02.rm02_site as varchar(6)) + ' Service: ' + CAST(rm02.rm02_serv as varchar(3)),\n" +
                                                    "    rm02.RM02_CUST, rm02.RM02_SITE,rm02.RM02_SERV,rm02.RM02_ID, \n" +
                                                    "    'Route: ' + cast(rm02.RM02_NUMB as varchar(4)) + ' Sequence: ' + cast(rm02.rm02_sequ + 5000 as varchar(10)),\n" +
                                                    "    'Route: ' + CAST(rm02.RM02_NUMB as varchar(4)) + ' Sequence: Unsequenced'\n" +
                                                    "FROM rm02\n" +
                                                    "where RM02_SEQU < 0");

            //Insert Calls With Negative sequences (those in Route Model that were not in Rteg Time) to Holidays
            sql += "  Insert into rm18(rm18_link, rm18_date) \n" +
                                 "     select rm02.RM02_ID, GETDATE()\n" +
                                 "     from rm02 \n" +
            "left outer join rm18 on rm18_link = rm02_id\n" +
            "where rm02_sequ < 0  and rm18_link is null";

            //Make The Calls With Negative Sequences Unsequenced
            sql += "  update rm02\n" +
                                 "     set rm02.rm02_sequ = newsequ \n" +
                                 "     from \n" +
                                 "     (   select x.rm02_numb,x.rm02_sequ, maxSeq + increment as newsequ\n" +
                                        "     FROM (  select *, row_number() over(partition by rm02_numb order by rm02_sequ) as increment from rm02)x\n" +
                                        "     left outer join (select case when max(rm02_sequ) < 0 then 1 else max(rm02_sequ) end as maxSeq, rm02_numb from rm02 group by rm02_numb)maxrm02 on maxrm02.rm02_numb = x.RM02_NUMB\n" +
                                        "     where X.RM02_sequ < 0\n" +
                                 "     )rm02 ";


            object ret = null;
            
            try
            {
                // Wraps the batch in BEGIN TRANSACTION and the commit and rollback tail. The last
                // two statements give every negative-sequence call a holiday marker and then a
                // sequence after its route's highest. That sequence is the call's row number in
                // sequence order added to the route maximum, or to 1 when every sequence on the
                // route is negative. With a maximum of 40 and negatives -5003 and -12, the calls
                // get 41 and 42.
                sql = beginTran + sql + commitTran;
                // ExecuteScalar returns the first column of the first result set, which is the 1
                // or -1 selected by the tail.
                ret = _db_Company.ExecuteScalar(sql);
            }
            catch (Exception e)
            {
                _routeModelExceptionText = e.Message;
                return false;
            }

            // A null or DBNull result counts as failure, as does -1. Only a result of 1 lets the
            // deprecation step run.
            if (ret != null && ret != DBNull.Value)
            {
                if(Convert.ToInt32(ret) == -1)
                {                   
                    return false;
                }
            }
            else
            {
                return false;
            }

            // Cleared only after the main batch succeeds, so a message from an earlier failed call
            // stays visible until then.
            _routeModelExceptionText = "";

            // Builds the second batch, which sets status D on every other model whose status is
            // not I, D or N and which shares at least one RMODS route with this model.
            sql = " UPDATE RMODH\n" +
                                "SET RMODH_STATUS = 'D'\n" +
                                "FROM RMODH\n" +
                                "INNER JOIN RMODS ON RMODS_LINK= RMODH_ID\n" +
                                "WHERE RMODH_ID <> " + _routeModelID.ToString() + " and RMODH_STATUS NOT IN ('I', 'D', 'N')\n" +
                                "AND RMODS_ROUT IN (SELECT DISTINCT RMODS_ROUT FROM RMODS INNER JOIN RMODH ON RMODS_LINK = " + _routeModelID.ToString() + " WHERE RMODS_ROUT IS NOT NULL)";

            // The same rows are read before the update runs, because afterwards their status is D
            // and this filter would no longer match them. The names are needed for the log
            // entries, and a model appears once for each route it shares.
            DataView updatedModels = _db_Company.GetDataView("SELECT RMODH.* FROM RMODH\n" +
                                "INNER JOIN RMODS ON RMODS_LINK= RMODH_ID WHERE RMODH_ID <> " + _routeModelID.ToString() + " and RMODH_STATUS NOT IN ('I', 'D', 'N')\n" +
                                "AND RMODS_ROUT IN (SELECT DISTINCT RMODS_ROUT FROM RMODS INNER JOIN RMODH ON RMODS_LINK = " + _routeModelID.ToString() + " WHERE RMODS_ROUT IS NOT NULL)", "DD");

            try
            {
                // Uses the same transaction tail as the main batch. This batch contains only the
                // status update.
                sql = beginTran + sql + commitTran;
                ret = _db_Company.ExecuteScalar(sql);

                // Log entries are written only after the update call returned without throwing. A
                // model sharing several routes is logged once per shared route.
                foreach(DataRowView row in updatedModels)
                {
                    TxLog.WriteEventLog(TxLog.LogTypes.RouteModelImplementation, "Route Model: " + row["RMODH_NAME"].ToString() + ", ID = " + row["RMODH_ID"].ToString() + " was deprecated via implementation.");
                }

            }
            catch(Exception er)
            {
                _routeModelExceptionText = er.Message;
                return false;
            }

            return true;
        }

        public bool ModelUndo()
        {
            string sql = "";
            string iferror = "" +
                " \n" +
            "IF @@ERROR <> 0 GOTO on_error \n" +
            "\n";
            string beginTran = " BEGIN TRANSACTION ";
            string commitTran =
                "  COMMIT TRANSACTION\n" +
                "                        select 1\n" +
                "                        on_error:       \n" +
                "                        IF @@TRANCOUNT > 0\n" +
                "                        begin\n" +
                "                            ROLLBACK TRANSACTION \n" +
                "                            select -1\n" +
                "                        end";


            // Same guard as Implementation: without target routes there is no route list to
            // restore, and no SQL is sent.
            string strRoutes = buildNewRouteString();

            if (strRoutes.Length == 0)
            {
                return false;
            }


            //set RM02_SEQU to negative so we can find them later for updating
            sql += " UPDATE RM02 SET RM02_SEQU = case when rm02_sequ < 0 then rm02_sequ-5000 else RM02_SEQU * (-1) end WHERE RM02_NUMB in (" + strRoutes + ") " + iferror;
            
            //----------------------------------------------------------------------------------------------
            // Update RM03 Sequence to avoid unique sequence constraints on the table (RM03 UNIQUE)
            //---------------------------------------------------------------------------------------------- 
            sql += " \n" +
                    "UPDATE RM03\n" +
                    "SET RM03.RM03_SEQU = RM03.rm03_sequ - 5000\n" +
                    "FROM rm03\n" +
                    "INNER JOIN RM03_" + _routeModelID + " ON rm03.rm03_callid = RM03_" + _routeModelID + ".rm03_callid\n" +
                    "WHERE rm03.rm03_callid IS NOT NULL\n" + 
                    "AND RM03.RM03_LOGID IN\n" +
                    "( select \n" +
                    "    RM03_LOGID from rm03 \n" +
                    "left outer join rm09 on RM09_DATE=RM03_DATE and RM03_ROUT=RM09_ROUT\n" +
                    "where RM03_SEQU=FLOOR(RM03_SEQU) and RM09_DATE is null )" + iferror;

            //----------------------------------------------------------------------------------------------
            // Put RM02 Route and Sequence Back
            //----------------------------------------------------------------------------------------------             
            sql += " UPDATE RM02 SET RM02_NUMB = RM02_" + _routeModelID + ".RM02_NUMB, RM02_SEQU = RM02_" + _routeModelID + ".RM02_SEQU \n";
            sql += "FROM RM02 \n";
            // Restores route and sequence only for calls whose ID is still in RM02. Calls that
            // were deleted are rebuilt by the later inserts from RMODD and the holiday backup.
            sql += "INNER JOIN RM02_" + _routeModelID + " ON RM02.RM02_ID = RM02_" + _routeModelID + ".RM02_ID " + iferror;

            //----------------------------------------------------------------------------------------------
            // Put RM03 Back
            //----------------------------------------------------------------------------------------------
            sql += " UPDATE RM03 \n" +
                                "SET \n" +
                                    "RM03_ROUT=RM03_" + _routeModelID + ".RM03_ROUT,\n" +
	                                "RM03_SEQU=RM03_" + _routeModelID + ".RM03_SEQU\n" +
                                "from rm03\n" +
                                "inner join RM03_" + _routeModelID + " on rm03.rm03_callid = RM03_" + _routeModelID + ".rm03_callid\n" +
                                "where rm03.rm03_callid IS NOT NULL and RM03.RM03_LOGID in ( select RM03_LOGID from rm03 \n" +
						                                   "left outer join rm09 on RM09_DATE=RM03_DATE and RM03_ROUT=RM09_ROUT\n" +
						                                   "where RM03_SEQU=FLOOR(RM03_SEQU) and RM09_DATE is null ) " + iferror;

            //RM03 need re inserted, because Route Model Undo deletes all those in the route model earliers, this put them all back.
            sql += " INSERT INTO RM03(	rm03_date, rm03_rout, rm03_sequ, rm03_cust, rm03_site, rm03_serv, rm03_qty, rm03_actv,\n" +
						                "rm03_refn, rm03_time, rm03_wonu, rm03_data, rm03_tdis, rm03_udis, rm03_tfin, rm03_ufin,\n" +
						                "rm03_ttkn, rm03_utkn, rm03_logid, rm03_orig_date, rm03_chg, rm03_callid, rm03_assignedcont, \n" +
						                "rm03_unassignedcont, rm03_tim2, rm03_callnumber, rm03_storig, rm03_stprev, rm03_stnext,\n" +
						                "rm03_pchg, rm03_orig_sequ, rm03_prog) \n" +
                    "SELECT \t\n" +
                    "    bu.rm03_date, bu.rm03_rout, bu.rm03_sequ, bu.rm03_cust, bu.rm03_site, bu.rm03_serv, bu.rm03_qty, bu.rm03_actv,\n" +
	                "	bu.rm03_refn, bu.rm03_time, bu.rm03_wonu, bu.rm03_data, bu.rm03_tdis, bu.rm03_udis, bu.rm03_tfin, bu.rm03_ufin,\n" +
	                "	bu.rm03_ttkn, bu.rm03_utkn, bu.rm03_logid, bu.rm03_orig_date, bu.rm03_chg, bu.rm03_callid, bu.rm03_assignedcont, \n" +
	                "	bu.rm03_unassignedcont, bu.rm03_tim2, bu.rm03_callnumber, bu.rm03_storig, bu.rm03_stprev, bu.rm03_stnext,\n" +
	                "	bu.rm03_pchg, bu.rm03_orig_sequ, bu.rm03_prog FROM RM03_" + _routeModelID +" BU LEFT JOIN RM03 ON BU.RM03_CALLID = RM03.RM03_CALLID WHERE RM03.RM03_CALLID IS NULL " + iferror;

            //----------------------------------------------------------------------------------------------
            // Put RM18 Back
            //---------------------------------------------------------------------------------------------- 
            sql += " " +
                      "INSERT INTO RM18(RM18_LINK, RM18_DATE)  \n" +
                      "    SELECT RM18_" + _routeModelID + ".RM18_LINK, RM18_" + _routeModelID + ".RM18_DATE\n" +
                      "    FROM RM18_" + _routeModelID + "\n" +
                      "    LEFT OUTER JOIN RM18 ON RM18.RM18_LINK = RM18_" + _routeModelID + ".RM18_LINK WHERE RM18.RM18_LINK IS NULL                                                        " + iferror;

            // Remove Any Holidays That Are Resequenced To 0 By The Model
            sql += " " +
                      "DELETE RM18  \n" +
                      "    FROM RM18                          \n" +
                      "    LEFT OUTER JOIN RMODD ON RMODD_RM02ID = RM18_LINK \n" +
                      "    LEFT OUTER JOIN RM18_" + _routeModelID + " RM18BU ON RM18BU.RM18_LINK = RMODD_RM02ID                       \n" +
                      "    WHERE RMODD_LINK = "+_routeModelID+" AND RMODD_NEWSEQU = 0 AND RM18BU.RM18_LINK IS NULL" + iferror;

            
            //-------------------------------------------------------------------------------------------------------------
            // Move Services the Route Model Intended to Put Out of Route Going Back Into the Same Rotue
            //-------------------------------------------------------------------------------------------------------------

            sql += "" +
                                " insert into rm99(rm99_cust, rm99_site, rm99_serv, rm99_actv, rm99_sdte, rm99_type,\n" +
                                "rm99_numperweek, rm99_comments, rm99_mon, rm99_tue, rm99_wed, rm99_thu, rm99_fri, rm99_sat, rm99_sun,\n" +
                                "rm99_mon_btime, rm99_tue_btime, rm99_wed_btime, rm99_thu_btime, rm99_fri_btime, rm99_sat_btime, rm99_sun_btime,\n" +
                                "rm99_mon_atime, rm99_tue_atime, rm99_wed_atime, rm99_thu_atime, rm99_fri_atime, rm99_sat_atime, rm99_sun_atime)\n" +
                                "select rm99_cust, rm99_site, rm99_serv, rm99_actv, rm99_sdte, rm99_type,\n" +
                                "rm99_numperweek, rm99_comments, rm99_mon, rm99_tue, rm99_wed, rm99_thu, rm99_fri, rm99_sat, rm99_sun,\n" +
                                "rm99_mon_btime, rm99_tue_btime, rm99_wed_btime, rm99_thu_btime, rm99_fri_btime, rm99_sat_btime, rm99_sun_btime,\n" +
                                "rm99_mon_atime, rm99_tue_atime, rm99_wed_atime, rm99_thu_atime, rm99_fri_atime, rm99_sat_atime, rm99_sun_atime \n" +
                                "from rmodd\n" +
                                "left outer join rm99_" + _routeModelID + " on rmodd.rmodd_rm99id = rm99_id " +
                                " where rm99_" + _routeModelID + ".rm99_id is not null and rmodd.rmodd_hold <> 1 and rmodd.rmodd_newsequ <> 0 and rmodd.rmodd_rm99id is not null and rmodd.rmodd_link = "+ _routeModelID + iferror;

            //Make Sure other Tables linked to RM99 have correct Id after Reinsert of RM99
            sql += " update rmodd \n" +
                        "set rmodd_rm99id = rm99.rm99_id \n" +
                        "from rmodd\n" +
                        "           left outer join rm99 on rm99.rm99_cust = rmodd_cust and rm99.rm99_site = rmodd_site and rm99.rm99_serv = rmodd_serv and rm99.rm99_actv = rmodd_actv\n" +
                        "           left outer join rm99_" + _routeModelID + " buRM99 on rmodd.rmodd_rm99id = buRM99.rm99_id \n" +
                        "where \n" +
                        "buRM99.rm99_id is not null and rm99.rm99_id is not null and rmodd.rmodd_hold <> 1 and rmodd.rmodd_newsequ <> 0 and rmodd.rmodd_rm99id is not null and rmodd.rmodd_link = " + _routeModelID + iferror;

            // Delete RM02 Id if its a duplicate of a RM99 (due to it getting removed for the route model).
            sql += " DELETE RM02 FROM RM02\n" +
                            "LEFT OUTER JOIN RM02_"+ _routeModelID + " ON RM02_"+ _routeModelID + ".RM02_ID = RM02.RM02_ID\n" +
                            "INNER JOIN RM99_" + _routeModelID + " ON RM99_" + _routeModelID + ".RM99_CUST = RM02.RM02_CUST AND RM99_" + _routeModelID + ".RM99_SITE = RM02.RM02_SITE AND RM99_" + _routeModelID + ".RM99_SERV = RM02.RM02_SERV    \n" +
                            "WHERE RM02_"+ _routeModelID + ".RM02_ID IS NULL " + iferror;

            // Insert back any RM02 Numb/Seq calls that were moved around
            sql += " insert into rm02(rm02_numb, rm02_sequ, rm02_cust, rm02_site, rm02_serv, rm02_qty, rm02_actv) \n" +
                                "select rm02_numb, rm02_sequ, rmodd_cust, rmodd_site, rmodd_serv, rmodd_qty, rmodd_actv \n" +
            "from RMODD\n" +
            "LEFT OUTER JOIN RM02_" + _routeModelID + " ON RM02_"+ _routeModelID + ".RM02_ID = RMODD_RM02ID\n" + 
                                "where rmodd_rm99id is null and rm02_numb is not null and rmodd_hold = 1 and rmodd_link = " + _routeModelID + iferror;
            // Deletes every holiday row (customer 0) on any route that appears in the RM02 backup,
            // including holidays the implementation inserted. The next statement then reinserts
            // only the backed-up holidays, so none end up duplicated.
            sql += " delete RM02 from rm02  \n" +
            "inner join rm02_"+_routeModelID+" on rm02.rm02_numb = rm02_" + _routeModelID + ".rm02_numb \n"+ 
            "where rm02.rm02_cust = 0 " + iferror;

            // Insert Back in Any Holidays
            sql += " INSERT INTO RM02(RM02_NUMB, RM02_SEQU, RM02_CUST, RM02_SITE, RM02_SERV, RM02_QTY) \n" +
                "SELECT RM02_NUMB, RM02_SEQU, RM02_CUST, RM02_SITE, RM02_SERV, RM02_QTY \n" +
                "FROM rm02_"+ _routeModelID + "\n" +
                "WHERE RM02_CUST = 0" + iferror;

            // Update RM02 Id's back to their original ids
            sql += "update rmodd\n" +
                    "set rmodd_rm02id = rm02.rm02_id\n" +
                    "from rmodd\n" +
                    "inner join (\n" +
                    "	select \n" +
                    "		rm02_"+ _routeModelID + ".RM02_id, rm02_" + _routeModelID + ".RM02_numb, rm02_" + _routeModelID + ".RM02_sequ  \n" +
                    "	from rm02_" + _routeModelID + "\n" +
                    "	left outer join rm02 on rm02.rm02_id = rm02_" + _routeModelID + ".rm02_id\n" +
                    "	where rm02.rm02_id is null) buRM02 on rmodd.rmodd_rm02id = buRM02.rm02_id \n" +
                    "left outer join rm02 on rm02.rm02_numb = buRM02.rm02_numb and rm02.rm02_sequ = buRM02.rm02_sequ\n" +
                    "where rmodd_hold = 1 and rmodd_rm99id is null and rmodd_link = "+_routeModelID + iferror;

              // Delete RM99 If It was Inserted, No longer in Model
              sql += "DELETE RM99 FROM RM99 \n" +
                        "LEFT OUTER JOIN RMODD ON rmodd_cust = RM99_CUST AND rmodd_site = RM99_SITE AND rmodd_serv = RM99_SERV AND rmodd_actv = RM99_ACTV \n" +
                        "WHERE RM99_TYPE = 1 AND RMODD_HOLD = 1 and rmodd_rm99id is null and rmodd_link = " + _routeModelID + iferror;


              //Delete The RPLAN Details
              sql += "DELETE RPLAND FROM RPLAND INNER JOIN RPLANH_"+ _routeModelID + " ON RPLANH_ID = RPLAND_LINK WHERE RPLANH_RMODHID = "+_routeModelID + iferror;

            //Delete Inserted RPlanH's
            sql += "DELETE RPLANH FROM RPLANH INNER JOIN RPLANH_"+ _routeModelID + " BU ON BU.RPLANH_ID = RPLANH.RPLANH_ID WHERE BU.RPLANH_RMODHID = "+ _routeModelID + iferror;

            // Update Previously Disabled RPlanH's Back To Active
            sql += " UPDATE RPLANH SET RPLANH_ACTIVE = 1 \n" +
                " FROM RPLANH \n" +
                " INNER JOIN RPLANH_" + _routeModelID + " ON RPLANH_" + _routeModelID + ".RPLANH_ID = RPLANH.RPLANH_ID WHERE RPLANH_"+ _routeModelID + ".RPLANH_RMODHID IS NULL " + iferror;

            // Remove the Implemented User and Time
            sql += " UPDATE RMODH \n" +
                        "    SET \n" +
                        "        RMODH_IMPLEMENTDTE = NULL, \n" +
                        "        RMODH_IMPLEMENTUSER = NULL  \n" +
                        "    WHERE RMODH_ID = " + _routeModelID + " " + iferror;

            object ret = null;

            try
            {
                sql = beginTran + sql + commitTran;
                // ExecuteScalar receives the 1 or -1 from the tail. Below, a null value or -1
                // makes the undo report failure, even though the server has already rolled back.
                ret = _db_Company.ExecuteScalar(sql);               

            }
            catch (Exception e)
            {
                _routeModelExceptionText = e.Message;
                return false;
            }

            if (ret != null && ret != DBNull.Value)
            {
                if (Convert.ToInt32(ret) == -1)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            // Only a fully successful undo clears the stored message. Every false return before
            // this point leaves the previous text in place.
            _routeModelExceptionText = "";           
            

            return true;
        }

        /// <summary>
        /// Returns true only when every check query finds no rows. The first query that finds a row
        /// ends the method with false, so later checks do not run. The checks read this model's
        /// RM02_ and RM99_ backup tables along with the live RM02 and RMODD rows.
        /// </summary>
        public bool ValidateDBforUndo()
        {
            string strRoutes = buildNewRouteString();
            if (strRoutes.Length == 0)
            {
                return false;
            }

            String sql = " SELECT \n" +
                         "RM02_NUMB, RMODD_RM02ID \n" +
                         "FROM RM02\n" +
                         "LEFT OUTER JOIN (SELECT * FROM RMODD WHERE RMODD_RM99ID IS NULL AND RMODD_LINK = "+ _routeModelID + " )RMODD ON RM02_ID = RMODD_RM02ID\n"+
                         "WHERE RM02_NUMB IN(" + strRoutes + ") AND  ISNULL(RMODD_HOLD,0) = 0 AND RMODD_RM02ID IS NULL AND RMODD_RM99ID IS NOT NULL";
            
            

            DataView dvExceptions = _db_Company.GetDataView(sql, "A");

            if(dvExceptions.Count > 0)
            {
                return false;
            }

            // Fails when an unheld call with a real customer is on a target route but is absent
            // from the RM02 backup. It also has to match no model row built from a backed-up RM99
            // service by customer, site, service and activity. The undo has no record of such
            // calls.
            sql = " SELECT * FROM \n" +
                    "(\n" +
                         "	SELECT \n" +
                         "		RM02.RM02_ID as r1, BU.RM02_ID as r2, RM02.RM02_CUST, RM02.RM02_SITE, RM02.RM02_SERV, RM02.RM02_ACTV FROM RM02 \n" +
                         "	LEFT OUTER JOIN RM02_"+ _routeModelID + " BU ON BU.RM02_ID = RM02.RM02_ID \n" +
                         "	LEFT OUTER JOIN (SELECT * FROM RMODD WHERE RMODD_RM99ID IS NULL AND RMODD_LINK = "+_routeModelID + " )RMODD ON BU.RM02_ID = RMODD_RM02ID\n" +
                         "	WHERE RM02.RM02_NUMB IN(" + strRoutes + ") AND ( ISNULL(RMODD_HOLD,0) = 0 ) AND RM02.RM02_CUST <> 0 \n" +
                         ")X\n" +
                         "LEFT OUTER JOIN ( \n" +
		         "					SELECT RMODD.* FROM RMODD \n" +
		         "					LEFT OUTER JOIN RM99_"+ _routeModelID + " ON RMODD.RMODD_RM99ID = RM99_"+ _routeModelID + ".RM99_ID\n" +
		         "					WHERE RMODD_RM99ID IS NOT NULL AND RMODD_LINK = "+_routeModelID + " \n" +
	             "				)Y ON Y.RMODD_CUST = X.RM02_CUST AND Y.RMODD_SITE = X.RM02_SITE AND Y.RMODD_SERV = X.RM02_SERV AND Y.RMODD_ACTV = X.RM02_ACTV\n" +
                         "WHERE R2 IS NULL AND Y.RMODD_ID IS NULL ";

            dvExceptions = _db_Company.GetDataView(sql, "A");
            if (dvExceptions.Count > 0)
            {
                return false;
            }

            // Check For Backed Up Calls That Are Missing Or Outside The Model Routes
            sql = "SELECT \n" +
                         "RM02.RM02_ID as r1, BU.RM02_ID as r2 \n" +
                         "FROM (SELECT * FROM RM02_" + _routeModelID + " WHERE RM02_CUST <> 0) BU\n" +
                         "LEFT OUTER JOIN RM02 ON BU.RM02_ID = RM02.RM02_ID \n" +
                         "LEFT OUTER JOIN (SELECT * FROM RMODD WHERE RMODD_RM99ID IS NULL AND RMODD_LINK = " + _routeModelID + " )RMODD ON BU.RM02_ID = RMODD_RM02ID\n" +
                         "WHERE RM02.RM02_NUMB NOT IN (" + strRoutes + ") OR (RM02.RM02_ID IS NULL AND ISNULL(RMODD_HOLD,0) = 0 ) ";
            // Fails when a backed-up call, holidays excluded, is now on a route outside the target
            // routes. It also fails when such a call has disappeared from RM02 while its model row
            // is not held.
            dvExceptions = _db_Company.GetDataView(sql, "A");
            if (dvExceptions.Count > 0)
            {
                return false;
            }
                        
            // Fails when a backed-up RM99 service has an unheld model row with a nonzero new
            // sequence but no RM02 call with the same customer, site, service and activity.
            sql = "SELECT * FROM RM99_" + _routeModelID + "\n" +
                    "LEFT JOIN RMODD ON RMODD_RM99ID = RM99_ID\n" +
                    "LEFT JOIN RM02 ON RM02_CUST = RM99_CUST AND RM02_SITE = RM99_SITE AND RM02_SERV = RM99_SERV AND RM02_ACTV = RM99_ACTV\n" +
                    "WHERE RMODD_LINK = " + _routeModelID + " AND RM02_ID IS NULL AND RMODD_HOLD = 0 AND RMODD_NEWSEQU <> 0";
            dvExceptions = _db_Company.GetDataView(sql, "A");
            if(dvExceptions.Count > 0)
            {
                return false;
            }


            // Fails when an unheld model row with new sequence 0 points to an RM99 ID that does
            // not appear in the RM99 backup.
            sql = "SELECT * FROM RMODD\n" +
                    "LEFT JOIN RM99_" + _routeModelID + " ON RMODD_RM99ID = RM99_ID\n" +
                    "WHERE RMODD_LINK = " + _routeModelID + " AND RMODD_RM99ID IS NOT NULL AND RM99_ID IS NULL AND RMODD_HOLD = 0 AND RMODD_NEWSEQU = 0";
            dvExceptions = _db_Company.GetDataView(sql, "A");
            if (dvExceptions.Count > 0)
            {
                return false;
            }


            return true;
        }

        /// <summary>
        /// Tries to lock each current and new route once. For example, routes [101, 102] and new
        /// routes [102, 205] give locks on 101, 102 and 205. Every lock is attempted even after one
        /// fails. If any failed, ReleaseLock is called on every stored lock and false is returned;
        /// otherwise the locks stay in modelRecordLocks until ReleaseRecordLocks.
        /// </summary>
        public bool GetRecordLocks()
        {
            List<int> locks = new List<int>();

            for (int i = 0; i < _routeModelRoutes.Count; i++)
            {
                locks.Add(_routeModelRoutes[i]);
            }

            for (int i = 0; i < _routeModelNewRoutes.Count; i++)
            {
                if (!locks.Contains(_routeModelNewRoutes[i]))
                {
                    locks.Add(_routeModelNewRoutes[i]);
                }
            
            }
            bool lockReturn = true;
            for (int i = 0; i < locks.Count; i++)
            {
                _routeModelRecordLocks.Add(new TxPrgmRecLocks(TxPrgmRecLocks.RecordLockTable.Route, locks[i].ToString()));
                if(!_routeModelRecordLocks[i].CheckAndSetLock())
                {
                    lockReturn = false;
                }             
            }

            if(!lockReturn)
            {
                for (int i = 0; i < _routeModelRecordLocks.Count; i++)
                {
                    _routeModelRecordLocks[i].ReleaseLock();
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Calls ReleaseLock on every stored lock, but the lock objects remain in modelRecordLocks
        /// afterwards.
        /// </summary>
        public void ReleaseRecordLocks()
        {
            for (int i = 0; i < _routeModelRecordLocks.Count; i++)
            {
                _routeModelRecordLocks[i].ReleaseLock();
            }
        }

        /// <summary>
        /// Writes the status letter with single quotes doubled, and a null status is written as
        /// empty. Status "I" also stamps the implementing user and the server's current time, which
        /// ModelUndo clears again. The in-memory modelStatus is not refreshed.
        /// </summary>
        public void SetModelStatus( string status)
        {
            string sql = "UPDATE RMODH SET RMODH_STATUS = '" + (status ?? "").Replace("'", "''") + "' ";
            switch (status)
            {
                case "I":
                    sql += ", RMODH_IMPLEMENTUSER = '" + (MelveZo.User.strUserId ?? "").Replace("'", "''") + "' ";
                    sql += ", RMODH_IMPLEMENTDTE = GETDATE() ";
                    break;
                
            }
            sql += " WHERE RMODH_ID = " + _routeModelID;
            _db_Company.ExecuteSqlNonQuery(sql);

        }

        /// <summary>
        /// True when some route has both an active plan linked to this model and an active
        /// production plan (RPLANH_RMODHID null) for the same route.
        /// </summary>
        public bool hasExistingRoutePlans()
        {
            string sql = " select rmodhPLAN.RPLANH_ROUTE from " +
                "\n	(select * from rplanh where rplanh_rmodhid = " + _routeModelID + " AND RPLANH_ACTIVE = 1)rmodhPLAN"+
                "\n    inner join (select * from rplanh where rplanh_rmodhid is null AND RPLANH_ACTIVE = 1)PROD on PROD.RPLANH_ROUTE = rmodhPLAN.RPLANH_ROUTE ";

            DataView dv = _db_Company.GetDataView(sql, "plans");
            if(dv.Count > 0)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Move a model call
        /// </summary>
        /// <param name="oldRoute">Route ID route is coming from</param>
        /// <param name="oldSequ">RM02_SEQU int of sequence placement from route of cust from originating location</param>
        /// <param name="newRoute">Route ID route is going to</param>
        /// <param name="callId">the real call id</param>
        /// <param name="cust">the customer</param>
        /// <param name="site">the site</param>
        /// <param name="serv">the service</param>
        /// <param name="activity">the activity</param>
        /// <param name="qty">the quantity</param>
        public void MoveModelCall(int oldRoute, decimal oldSequ, int newRoute, int callId, int cust, int site, int serv, string activity, decimal qty)
        {
            // The parameters are copied into locals. oldRoute selects the models to remove the
            // call from, newRoute selects the models to add it to, and callId is written as
            // RMODD_RM02ID.
            int rm02Id = callId;
            int newRteId = newRoute;
            int oldRteId = oldRoute;
            decimal oldRmSeq = oldSequ;
            int newCust = cust; int newSite = site; int newServ = serv;
            string newActivity = activity;
            decimal newQty = qty;
            // Used only in log text. Customer 12, site 3 and service 1 give "12-3-1".
            string custSite = newCust + "-" + newSite + "-" + newServ;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            
            // check for removes
            DataView dvRem = _db_Company.GetDataView("SELECT RMODH_NAME, RMODD_ID, RMODD_LINK, RMODD_NEWROUTE, RMODD_NEWSEQU \n" +
                                                    "FROM RMODD \n" +
                                                    "LEFT OUTER JOIN RMODH ON RMODH_ID = RMODD_LINK \n" +
                                                    "LEFT OUTER JOIN RMODS ON RMODS_LINK = RMODH_ID AND RMODS_ROUT IS NOT NULL\n" +
                                                    "WHERE RMODH_STATUS IN('L','U') AND RMODS_ROUT = " + oldRteId + " AND RMODD_RM02ID = " +  rm02Id + "", "R");
                
            // Removes the call from every model in status L or U that contains the old route. One
            // DELETE is built per matching RMODD row and logged, and all of them are sent in a
            // single batch. The builder is emptied afterwards because the inserts reuse it.
            if (dvRem.Count > 0)
            {
                foreach (DataRowView row in dvRem)
                {
                    sb.Append(" DELETE FROM RMODD WHERE RMODD_ID = " + row["RMODD_ID"].ToString());
                    TxLog.WriteEventLog(TxLog.LogTypes.RouteModelAction, "Call For Customer " + custSite
                            + " Removed From Route " + oldRteId + " in Route Model: '" + row["RMODH_NAME"].ToString() + "', ID = " +
                            row["RMODD_LINK"].ToString(), newCust, newSite, newServ, 0, oldRteId, oldRmSeq);
                }
                _db_Company.ExecuteSqlNonQuery(sb.ToString());
                sb.Length = 0;
            }

            // get max RMODD_newsequ per Newroute for duplicate check
            string strOriginalModels = "SELECT  *\n" +
                                                "FROM    (\n" +
                                                "        SELECT *, ROW_NUMBER() OVER (PARTITION BY RMODD_LINK, RMODD_NEWROUTE ORDER BY RMODD_NEWSEQU DESC) AS rn\n" +
                                                "        FROM  RMODD" +
                                                "		LEFT OUTER JOIN RMODH ON RMODH_ID = RMODD_LINK	" +
                                                "        LEFT OUTER JOIN RMODS ON RMODS_LINK = RMODH_ID AND RMODS_ROUT IS NOT NULL	" +
		                                        "		WHERE RMODS_ROUT = "+newRteId+" AND RMODH_STATUS IN ('L','U')" +
                                                "        ) query\n" +
                                              "WHERE   rn = 1 ";
            
            // For each model in status L or U that contains the new route, picks the RMODD row
            // with the highest new sequence per target route. One insert therefore follows for
            // each model and RMODD_NEWROUTE pair, not for each RMODD row.
            DataView dvOriginalModels = _db_Company.GetDataView(strOriginalModels, "Models");

            if (dvOriginalModels.Count > 0)
            {
                foreach (DataRowView row in dvOriginalModels)
                {
                    decimal newSequ = decimal.Parse(row["rmodd_newsequ"].ToString()) + 1.00M;
                    // Adds the call to that model's target route with new sequence 0.00, which
                    // Implementation treats as unsequenced. The insert carries the given customer,
                    // site, service and quantity, and the activity with single quotes doubled.
                    sb.Append(" DECLARE @rm02Id int set @rm02Id = " + rm02Id + " INSERT INTO RMODD\n" +
               "(RMODD_LINK, RMODD_RM02ID, RMODD_NEWROUTE, RMODD_NEWSEQU, RMODD_CUST, RMODD_SITE, RMODD_SERV, RMODD_ACTV, RMODD_QTY) \n" +
               "VALUES( " + row["RMODD_LINK"].ToString() + ", @rm02Id, " + row["RMODD_NEWROUTE"].ToString() + ", 0.00, " +
               cust + "," + site + "," + serv + ",'" + (newActivity ?? "").Replace("'", "''") + "'," + newQty + ") ");
                    // Each insert runs on its own straight away, so a failure partway through
                    // leaves the earlier models already changed and logged.
                    _db_Company.ExecuteSqlNonQuery(sb.ToString());
                    sb.Length = 0;
                    
                    TxLog.WriteEventLog(TxLog.LogTypes.RouteModelAction, "Call For Customer " + custSite
                             + " Added To Route " + row["RMODD_NEWROUTE"].ToString() + " in Route Model: '" + row["RMODH_NAME"].ToString() + "', ID = " +
                             row["RMODD_LINK"].ToString(), newCust, newSite, newServ, rm02Id, newRteId, 0.00M);
                }
                
            }
                 
        }
    }

}
