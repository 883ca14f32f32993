/*
 * Merges a deserialized transfer package of two DataSets into two SQL Server databases, one per
 * DataSet. The public Merge methods set the site mode and the source, then share one pipeline. It
 * loads the package, merges the general tables (data database first, then company database), then
 * ticket trees, then credit cards, and last updates the SY0A/SY0B control rows. Each step builds
 * one long T-SQL batch from the package rows and runs it through the Database wrapper. The flag
 * _bUseDBData picks which database and DataSet the steps work on, so the steps must run in the
 * order _MergeData calls them. Tables touched are collected in three public lists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Collections.Specialized;

using MelveZo;
using MelveZo.MessageDialogs;
using MelveZo.StatusDialog;
using MelveZo.Serializer;
using MelveZo.TxLogging;

namespace TxObjects.Scaling
{
    /// <summary>
    /// Holds the state of one merge run: the loaded DataSets, both connections, the site-mode flags
    /// and the lists of tables changed. The Merge entry points overwrite this state, so one
    /// instance runs one merge at a time.
    /// </summary>
    public class TxSiteDataMerge
    {
        /// <summary>
        /// Name of the extra column that _GetCompareTable adds to compare tables; each row carries
        /// 'I' (insert), 'U' (update) or 'D' (delete), and _CheckForDelete and _DoInsertUpdate
        /// filter on it.
        /// </summary>
        private const string _ACTION_COLUMN = "dbAction";
        private string _sFileName = "";
        private string _sDirPath = "";
        private DataSet _dsComp;
        private DataSet _dsData;

        /// <summary>
        /// Connection that the merge steps run SQL against; it follows _bUseDBData so it always
        /// matches the DataSet that CurrentDS returns.
        /// </summary>
        private Database CurrentDB
        {
            get
            {
                if (_bUseDBData)
                    return _dbData;
                return _dbComp;
            }
        }
        /// <summary>
        /// DataSet from the package that pairs with CurrentDB; switching _bUseDBData switches both
        /// at once, so table lookups and SQL go to the same side.
        /// </summary>
        private DataSet CurrentDS
        {
            get
            {
                if (_bUseDBData)
                    return _dsData;
                return _dsComp;
            }
        }
        private Database _dbComp;
        private Database _dbData;
        /// <summary>
        /// Drives most branches: when true the scale-style path runs (delete/insert/update tables,
        /// CC02 upserts, SY0A control row); when false the billing-style path runs (ticket trees,
        /// CC02_TMP linking, SY0B control rows, counter refresh).
        /// </summary>
        private bool _bSiteIsScale;
        /// <summary>
        /// Filled during the merge through the _AddTableTo... helpers and exposed read-only;
        /// _TableList holds each name once only when names are passed in trimmed upper case,
        /// because that is the form the lookup compares.
        /// </summary>
        private ArrayList _DeleteTableList;
        private ArrayList _UpdateTableList;
        private ArrayList _TableList;
        bool _bGlobalPaymentGateway;
        bool _bOnlineTransfer;
        TxTransferFile txTransfer;
        /// <summary>
        /// When true CurrentDB/CurrentDS point at the data database and _dsData, otherwise at the
        /// company database and _dsComp.
        /// </summary>
        bool _bUseDBData;

        #region "public properties"
        public string FileName
        {
            get { return _sFileName; }
        }
        public DataSet DataSetComp
        {
            get { return _dsComp; }
        }
        public DataSet DataSetData
        {
            get { return _dsData; }
        }
        public ArrayList TablesDeleted
        {
            get { return _DeleteTableList; }
        }
        public ArrayList TablesUpdated
        {
            get { return _UpdateTableList; }
        }
        public ArrayList TablesMerged
        {
            get { return _TableList; }
        }
        #endregion

        #region "public functions"
        /// <summary>
        /// Opens both connections with the logged-in user's server and credentials and starts on
        /// the company side; the lists start empty and are only appended to, so they build up if
        /// the instance runs more than one merge.
        /// </summary>
        public TxSiteDataMerge()
        {
            _dbComp = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            _dbData = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA, true);
            _bUseDBData = false;
            _DeleteTableList = new ArrayList();
            _UpdateTableList = new ArrayList();
            _TableList = new ArrayList();
        }

        /// <summary>
        /// Runs the file-based merge with _bSiteIsScale set to false, which takes the ticket,
        /// CC02_TMP, SY0B and counter paths.
        /// </summary>
        public bool MergeScaleData(string fileName)
        {
            _bSiteIsScale = false;
            _sFileName = fileName;

            return _PerformMerge();
        }
        /// <summary>
        /// Runs the file-based merge with _bSiteIsScale set to true, which takes the
        /// delete/insert/update, CC02 and SY0A paths, and checks in _Init that this site owns a
        /// facility named in the file.
        /// </summary>
        public bool MergeBillingData(string fileName)
        {
            _bSiteIsScale = true;
            _sFileName = fileName;

            return _PerformMerge();
        }

        /// <summary>
        /// Online variant: the package is passed in rather than read from disk, so _Init skips the
        /// file, and no file rename or control-table update follows.
        /// </summary>
        public bool MergeOnlineScaleData(TxTransferFile TransferData)
        {
            _bSiteIsScale = false;
            _bOnlineTransfer = true;
            txTransfer = TransferData;

            return _PerformMerge();
        }

        public bool MergeOnlineBillingData(TxTransferFile TransferData)
        {
            _bSiteIsScale = true;
            _bOnlineTransfer = true;
            txTransfer = TransferData;

            return _PerformMerge();
        }

        /// <summary>
        /// Builds one insert statement per log row and runs them as a single batch on whichever
        /// database CurrentDB points at; returns -1 without touching the database when the table
        /// has no rows, otherwise the wrapper's result.
        /// </summary>
        public int MergeLogData(DataTable dtLog)
        {
            int ret = -1;
            StringBuilder sb = new StringBuilder();

            foreach (DataRow Row in dtLog.Rows)
            {
                sb.Append(TxMergeHelper.BuildInsertString(Row, false));
            }
            if (sb.Length > 0)
            {
                ret = CurrentDB.ExcuteSqlNonQueryX(sb.ToString());
            }

            return ret;
        }
        #endregion

        #region "private functions"
        /// <summary>
        /// Runs the merge and, on success, renames the transfer file unless the package came
        /// online. The miscellaneous counter is refreshed on the billing-style path whether or not
        /// the merge worked, since tickets may already be written.
        /// </summary>
        private bool _PerformMerge()
        {
            bool bMergeSuccess = _MergeData();

            if (bMergeSuccess && !_bOnlineTransfer)
                _RenameFile();

            if (!_bSiteIsScale)
                _UpdateMiscellaneousCounter();

            return bMergeSuccess;
        }

        /// <summary>
        /// Drives the eleven-step status dialog. A failed _Init skips every step and returns false.
        /// Sites of type BillingMultipleTicketing skip the general table merge and count it as
        /// done. The company merge runs only if the data merge worked. Tickets run only on the
        /// billing-style path after success. Credit cards always run. Control tables are updated
        /// only for file transfers, with the combined success flag.
        /// </summary>
        private bool _MergeData()
        {
            bool bMergeSuccess = false;

            try
            {
                using (LaunchStatus st = new LaunchStatus("Checking and updating the database...", 1, 11))
                {
                    Cursor.Current = Cursors.WaitCursor;

                    st.MessageText += Environment.NewLine + "Initializing Merge...";
                    st.Progress = 1;

                    if (_Init())
                    {
                        TxCompany tx = new TxCompany(true);
                        // Chooses whether card rows are matched on CC02_TOKEN (set) or on
                        // CC02_NUMBER (clear) in every credit-card statement built later.
                        _bGlobalPaymentGateway = tx.GatewayId == (int)TxGateWay.GlobalPayment ? true : false;

                        if (tx.WeighItSiteType == (int)TxCompany.WeightItSiteType.BillingMultipleTicketing) // TX_CORPORATION
                            bMergeSuccess = true;
                        else
                        {
                            // The data-database pass must come first and must reset _bUseDBData
                            // afterwards, because every later step reads CurrentDB and CurrentDS
                            // and expects the company side.
                            _bUseDBData = true;
                            st.MessageText += Environment.NewLine + "Merging Melteren Data...";
                            st.Progress = 2;
                            bMergeSuccess = _InsertSyncDataIntoDb(true);
                            if (bMergeSuccess)
                            {
                                st.MessageText += Environment.NewLine + "Merging Melteren Data Complete!";
                                st.Progress = 3;
                            }

                            _bUseDBData = false;
                            st.MessageText += Environment.NewLine + "Merging Company's Data...";
                            st.Progress = 4;
                            // Short-circuit: when the data pass failed, the company pass is not
                            // run at all and the failure carries forward.
                            bMergeSuccess = bMergeSuccess && _InsertSyncDataIntoDb(false);
                            if (bMergeSuccess)
                            {
                                st.MessageText += Environment.NewLine + "Merging Company's Data Complete!";
                                st.Progress = 5;
                            }
                        }

                        if (!_bSiteIsScale)
                        {
                            if (bMergeSuccess)
                            {
                                st.MessageText += Environment.NewLine + "Merging Ticket Data...";
                                st.Progress = 6;
                                bMergeSuccess = _InsertTicketDataIntoDb();
                                if (bMergeSuccess)
                                {
                                    st.MessageText += Environment.NewLine + "Merging Ticket Data Complete!";
                                    st.Progress = 7;
                                }
                            }
                        }


                        st.MessageText += Environment.NewLine + "Merging Credit Card Data...";
                        st.Progress = 8;
                        // The card merge is called first in the expression so it runs even when
                        // earlier steps failed; its result is then combined with the earlier
                        // outcome.
                        bMergeSuccess = _InsertCreditCardData() && bMergeSuccess;
                        if (bMergeSuccess)
                        {
                            st.MessageText += Environment.NewLine + "Merging Credit Card Complete!";
                            st.Progress = 9;
                        }

                        if (!_bOnlineTransfer)
                        {
                            st.MessageText += Environment.NewLine + "Updating Control Data...";
                            st.Progress = 10;
                            _UpdateControlTables(bMergeSuccess);
                            st.Progress = 11;
                            st.MessageText += Environment.NewLine + "Updating Control Data Complete!";
                        }
                    }

                    Cursor.Current = Cursors.Default;
                    return bMergeSuccess;
                }

            }
            catch (Exception exp)
            {
                // Any exception from any step ends the merge as failed; file merges show the
                // message and stack trace in a dialog, online merges write it to the event log
                // instead so no dialog blocks the transfer.
                string sMsg = "The data merge can not be completed! " + exp.Message + exp.StackTrace;
                if (!_bOnlineTransfer)
                    TxMessageDialog.Show(sMsg, "Data Merge");
                else
                    TxLog.WriteEventLog(TxLog.LogTypes.DataTransfer, sMsg);

                return false;
            }
        }

        /// <summary>
        /// Loads _dsComp and _dsData. For a file, the secured file is unpacked to a data file,
        /// deserialized, and the data file removed unless the source name ends in .DAT or contains
        /// -BAK. On the scale path the file's SY0A row is found by file name and its facility list
        /// cut down to those other sites still need; if this site owns none of them, loading fails.
        /// </summary>
        private bool _Init()
        {
            bool bInitSucceed = true;
            if (!_bOnlineTransfer)
            {
                if (File.Exists(_sDirPath + _sFileName))
                {
                    string filePath = _sDirPath + _sFileName;

                    string transferFile = CommonUtility.GetDataFileFromSecuredFile(filePath);
                    // An empty name from the unpack step skips deserialization and leaves the
                    // result true, so the merge goes on with whatever DataSets the instance
                    // already holds.
                    if (transferFile != "")
                    {
                        txTransfer = TxSerializer.DeSerialize(transferFile);
                        if (!filePath.ToUpper().EndsWith(".DAT") &&
                            !filePath.ToUpper().Contains("-BAK"))
                        {
                            File.Delete(transferFile);
                        }

                        if (txTransfer != null)
                        {
                            _dsComp = txTransfer.DataSetComp;
                            _dsData = txTransfer.DataSetData;

                            if (_bSiteIsScale)
                            {
                                FileInfo fi = new FileInfo(filePath);
                                // Matches on the file name alone, without directory, since
                                // SY0A_FNAME stores bare names; when no row matches, the load
                                // still succeeds and the merge runs without the facility check.
                                DataRow[] DRs = _dsComp.Tables["SY0A"].Select("SY0A_FNAME = '" + fi.Name + "'");
                                if (DRs.Length > 0)
                                {
                                    string sFacilities = DRs[0]["SY0A_CFCTY"].ToString();
                                    if (_AllowCurrentScaleSiteToUpdate(ref sFacilities))
                                    {
                                        // Writes the remaining facilities back into the in-memory
                                        // row; _UpdateControlTableScaleSite later stores this
                                        // value, or reverts it with RejectChanges when the merge
                                        // fails.
                                        DRs[0]["SY0A_CFCTY"] = sFacilities;
                                    }
                                    else
                                    {
                                        TxMessageDialog.Show("The current Scaling site does not have any facilities associated with this update file '" + filePath + "'");
                                        bInitSucceed = false;
                                    }

                                }
                                else
                                {
                                    // no update available for this scale site
                                    bInitSucceed = true;
                                }
                            }
                        }
                        else
                        {
                            TxMessageDialog.Show("Error deserializing Data!");
                            bInitSucceed = false;
                        }
                    }
                }
                else
                {
                    TxMessageDialog.Show("File not found! File name:" + _sFileName);
                    bInitSucceed = false;
                }
            }
            else
            {
                // Online packages are taken as given; there is no file or facility check on this
                // path.
                _dsComp = txTransfer.DataSetComp;
                _dsData = txTransfer.DataSetData;
                bInitSucceed = true;
            }

            return bInitSucceed;
        }

        /// <summary>
        /// Builds and runs one batch for the current side. With _bFromData true it walks the tables
        /// of the package: restricted tables are kept only when listed for the site's configuration
        /// groups in the DATA database, and ticket, control and card tables are left out.
        /// Scale-style sites get deletes then inserts/updates; billing-style sites only get the
        /// TR01LF/TR02LF inserts. With false the table list comes from _MergeTransferFile. A
        /// wrapper result below -1 counts as failure.
        /// </summary>
        private bool _InsertSyncDataIntoDb(bool _bFromData)
        {
            bool bSucceed = true;
            StringBuilder sbSQL = new StringBuilder();
            bool bIfGetDataTableFromData = _bFromData;

            LaunchStatus st = new LaunchStatus("Generating For Database Update...", 1, CurrentDS.Tables.Count + 1);

            if (bIfGetDataTableFromData)
            {
                //Get Available DataTypes for current site.
                string _DataType = "";
                ArrayList AvailableDataTypes = new ArrayList();


                DataSet _dsAvalDataTypes;
                DataView _dvAvalTableNames = new DataView();

                _dsAvalDataTypes = TxMergeHelper.GetAvailableDataTypes();
                if (_dsAvalDataTypes.Tables[0].Rows.Count != 0)
                {
                    // Picks the DT01 configuration row for the other kind of site: 'B' on the
                    // scale-style path, 'S' on the billing-style path; its DT01_CONFIGID is a
                    // comma list used as an SQL-style IN list in the row filter.
                    _DataType = _bSiteIsScale ? "B" : "S";
                    DataView _dv = _dbComp.GetDataView("SELECT * FROM DT01 WHERE DT01_TYPE = '" + _DataType + "'", "DT01");
                    if (_dv.Count > 0)
                    {
                        string siteConfigIds = _dv.Table.Rows[0]["DT01_CONFIGID"].ToString();
                        _dvAvalTableNames = _dsAvalDataTypes.Tables[1].DefaultView;
                        if (siteConfigIds != null && siteConfigIds.Trim().Length > 0)
                            _dvAvalTableNames.RowFilter = "groupId in (" + siteConfigIds + ") and database='DATA'";
                        else
                            _dvAvalTableNames.RowFilter = "groupId ='' and database='DATA'";
                    }
                }

                // Walks the tables from last to first, so statements are appended in reverse of
                // the DataSet's table order.
                for (int i = CurrentDS.Tables.Count - 1; i >= 0; i--)
                {
                    bool bValidTable = true;
                    // These seven tables are only merged when they appear in the filtered list of
                    // available tables; every other table passes this check and only has to pass
                    // _IsSyncTable.
                    if (CurrentDS.Tables[i].TableName == "USERCOMP" || CurrentDS.Tables[i].TableName == "USER" ||
                        CurrentDS.Tables[i].TableName == "PGMACCW" || CurrentDS.Tables[i].TableName == "PGMACC" ||
                        CurrentDS.Tables[i].TableName == "PROFILE" || CurrentDS.Tables[i].TableName == "PROFNOTE" || CurrentDS.Tables[i].TableName.ToUpper() == "LEEDW_MATERIAL")
                    {
                        bValidTable = false;
                        foreach (System.Data.DataRowView drv in _dvAvalTableNames)
                        {
                            if (drv["tablename"].ToString().ToUpper() == CurrentDS.Tables[i].TableName.ToUpper())
                            {
                                bValidTable = true;
                            }
                        }
                    }
                    if (_IsSyncTable(CurrentDS.Tables[i].TableName)) //exclude tables Tickets/Credit Cards should be handeled seperatly
                    {
                        if (bValidTable)
                        {
                            if (_bSiteIsScale)   // Scale Site
                            {
                                sbSQL.Append(_CheckForDelete(CurrentDS.Tables[i].TableName));
                                sbSQL.Append(_DoInsertUpdate(CurrentDS.Tables[i].TableName));
                            }
                            else // Billing Site
                            {
                                sbSQL.Append(_InsertTable(CurrentDS.Tables[i].TableName));
                            }
                        }
                    }
                }
            }
            else
            {
                sbSQL.Append(_MergeTransferFile());
            }


            if (sbSQL.Length > 0)
            {
                st.MessageText += Environment.NewLine + "Executing Database Update...";

                // All statements for the side run as one batch, so one database error fails the
                // whole side.
                int iResult = CurrentDB.ExcuteSqlNonQueryX(sbSQL.ToString());

                st.MessageText += Environment.NewLine + "Database Update Complete.";
                st.Progress = CurrentDS.Tables.Count + 1;

                if (iResult < -1)
                    bSucceed = false;
            }
            st.Dispose();
            return bSucceed;
        }

        /// <summary>
        /// Collects the company-database tables for each configuration group listed in
        /// DT01_CONFIGID and returns deletes followed by inserts/updates for each, as one string.
        /// When no DT01 row exists or no groups are available, it returns an empty string and
        /// nothing is run. A table listed in two groups gets its statements twice.
        /// </summary>
        private string _MergeTransferFile()
        {
            string _DataType = "";
            ArrayList DataCategories = new ArrayList();
            string siteConfigIds = "";

            string SqlCommands = "";

            DataSet _dsAvalDataTypes;

            _dsAvalDataTypes = TxMergeHelper.GetAvailableDataTypes();
            if (_dsAvalDataTypes.Tables[0].Rows.Count != 0)
            {
                _DataType = _bSiteIsScale ? "B" : "S";
                DataView _dv = CurrentDB.GetDataView("SELECT * FROM DT01 WHERE DT01_TYPE = '" + _DataType + "'", "DT01");
                if (_dv.Count > 0)
                {
                    siteConfigIds = _dv.Table.Rows[0]["DT01_CONFIGID"].ToString();
                    DataCategories = CommonUtility.ParseList(siteConfigIds);
                }

                string _strConfigId;
                for (int i = 0; i < DataCategories.Count; i++)
                {
                    _strConfigId = DataCategories[i].ToString();
                    DataRow[] _dr = _dsAvalDataTypes.Tables[1].Select("groupId ='" + _strConfigId + "' and database='COMP'");
                    for (int j = 0; j < _dr.Length; j++)
                    {
                        if (_dr[j]["tablename"].ToString() != "")
                        {
                            string tableName = _dr[j]["tablename"].ToString();
                            SqlCommands += _CheckForDelete(tableName);
                            SqlCommands += _DoInsertUpdate(tableName);
                        }
                    }
                }
            }


            return SqlCommands;
        }

        private bool _InsertTicketDataIntoDb()
        {
            bool bSucceed = true;
            int _iRowCount = -1;
            string _sYardName = "";

            int iCommandCount = 0;
            int iResult = 0;
            StringBuilder sbSQL = new StringBuilder();

            sbSQL.Append(" DECLARE @REFERENCE AS BIGINT ");
            // Sets @REFERENCE to one more than the highest number behind an 'SC' prefix in
            // MT02_REFR, or to 1 when there is none; e.g. SC17 and SC203 present gives 204.
            sbSQL.Append(" SELECT @reference = ISNULL(MAX(CAST(Replace(MT02_REFR,'SC','') AS BIGINT)), 0)+ 1 FROM MT02 WHERE MT02_REFR like 'SC%' ");
            for (int i = 0; i < CurrentDS.Tables["LF05H"].Rows.Count; i++)
            {
                _iRowCount = (int)CurrentDS.Tables["LF05H"].Rows[i]["LF05H_NUMB"];
                _sYardName = CurrentDS.Tables["LF05H"].Rows[i]["LF05H_FCTY"].ToString();

                string SqlCommand = _GetInsertTicketSql(_iRowCount, _sYardName, i);

                sbSQL.Append(SqlCommand);

                if (iCommandCount > 50)
                {
                    iResult = CurrentDB.ExcuteSqlNonQueryX(sbSQL.ToString());

                    sbSQL.Remove(0, sbSQL.Length);
                    sbSQL.Append(" DECLARE @REFERENCE AS BIGINT ");
                    sbSQL.Append(" SELECT @reference = ISNULL(MAX(CAST(Replace(MT02_REFR,'SC','') AS BIGINT)), 0)+ 1 FROM MT02 WHERE MT02_REFR like 'SC%' ");

                    iCommandCount = 0;
                    if (iResult < -1)
                        bSucceed = false;

                    _UpdateMiscellaneousCounter();
                }

                iCommandCount++;
            }
            if (sbSQL.Length > 0)
            {
                // The last batch adds to the previous result rather than replacing it, and here -1
                // also counts as failure.
                iResult += CurrentDB.ExcuteSqlNonQueryX(sbSQL.ToString());

                if (iResult <= -1)
                    bSucceed = false;

                _UpdateMiscellaneousCounter();
            }
            // The ticket tables are recorded only when the summed result is positive; with no
            // LF05H rows the batch holds only the declaration and the tables are not recorded.
            if (iResult > 0)
            {
                _AddTicketTablesToList();
            }

            return bSucceed;
        }

        private string _GetInsertTicketSql(int numb, string fac, int hRow)
        {
            StringBuilder strSQL = new StringBuilder();
            int id = (int)CurrentDS.Tables["LF05H"].Rows[hRow]["LF05H_ID"];

            string headerParam = "TH" + id.ToString();
            strSQL.Append(_GetLF05Hsql(numb, fac, hRow, headerParam));

            //LF05H child table
            DataRow[] MT02Rows = CurrentDS.Tables["MT02"].Select("MT02_LF05ID = " + id.ToString());
            foreach (DataRow MT02Row in MT02Rows)
            {
                strSQL.Append(_GetMT02sql(MT02Row, headerParam));

                // MT02T is optional; its rows link to the MT02 row by MT02_REFR text, not by id,
                // so they need no identity variable.
                if (CurrentDS.Tables.Contains("MT02T"))
                {
                    DataRow[] sealingRows = CurrentDS.Tables["MT02T"].Select("MT02T_LINK = '" + MT02Row["MT02_REFR"].ToString() + "'");
                    foreach (DataRow sealRow in sealingRows)
                    {
                        strSQL.Append(_GetMT02Tsql(sealRow));
                    }
                }
            }
            DataRow[] LF22Rows = CurrentDS.Tables["LF22"].Select("lf22_link = " + id.ToString());
            foreach (DataRow LF22Row in LF22Rows)
            {
                strSQL.Append(_GetLF22sql(LF22Row, headerParam));
            }
            DataRow[] LFSIGRows = CurrentDS.Tables["LFSIG"].Select("lfsig_link = " + id.ToString());
            foreach (DataRow LFSIGRow in LFSIGRows)
            {
                strSQL.Append(_GetLFSIGsql(LFSIGRow, headerParam));
            }
            DataRow[] IM03LFRows = CurrentDS.Tables["IM03LF"].Select("IM03LF_TKID = " + id.ToString());
            foreach (DataRow IM03LFRow in IM03LFRows)
            {
                strSQL.Append(_GetIM03LFsql(IM03LFRow, headerParam));
            }
            DataRow[] LEEDRows = CurrentDS.Tables["LEEDW_BREAKDOWN"].Select("LEEDW_TICKETID = " + id.ToString());
            for (int i = 0; i < LEEDRows.Length; i++)
            {
                strSQL.Append(_GetLEEDsql(LEEDRows[i], headerParam));
            }
            // Card log rows are matched to the ticket's package id; _GetCCLOGsql(DataRow) then
            // looks up the live card and may return an empty string, which drops that log row.
            DataRow[] CCLOGRows = CurrentDS.Tables["CCLOG"].Select("CCLOG_XREF_LF05HID = " + id.ToString());
            for (int i = 0; i < CCLOGRows.Length; i++)
            {
                strSQL.Append(_GetCCLOGsql(CCLOGRows[i]));
            }
            DataRow[] MP13Rows = CurrentDS.Tables["MP13"].Select("MP13_TICK = " + id.ToString());
            foreach (DataRow MP13Row in MP13Rows)
            {
                strSQL.Append(_GetMP13sql(MP13Row, headerParam));
            }

            //Docket
            DataRow[] detailRows = CurrentDS.Tables["LF05D"].Select("LF05D_Link = " + id.ToString());

            for (int i = 0; i < detailRows.Length; i++)
            {
                int detailId = (int)detailRows[i]["LF05D_ID"];
                string LF05DParam = headerParam + "TD" + detailId.ToString();
                strSQL.Append(_GetLF05Dsql(detailRows[i], headerParam, LF05DParam));

                DataRow[] LF05TRows = CurrentDS.Tables["LF05T"].Select("LF05T_Link = " + detailId.ToString());
                for (int j = 0; j < LF05TRows.Length; j++)
                {
                    strSQL.Append(_GetLF05Tsql(LF05TRows[j], LF05DParam));
                }

                DataRow[] LF05ORows = CurrentDS.Tables["LF05O"].Select("LF05O_Link = " + detailId.ToString());
                for (int k = 0; k < LF05ORows.Length; k++)
                {
                    strSQL.Append(_GetLF05Osql(LF05ORows[k], LF05DParam));
                }

                DataRow[] IM08LFRow = CurrentDS.Tables["IM08LF"].Select("IM08LF_LF05DID = " + detailId.ToString());
                for (int l = 0; l < IM08LFRow.Length; l++)
                {
                    strSQL.Append(_GetIM08LFsql(IM08LFRow[l], LF05DParam));
                }
            }
            strSQL.Append(" END");
            return strSQL.ToString();
        }

        /// <summary>
        /// A header counts as present when a live LF05H row has the same number and facility; if
        /// so, the whole block, children included, is skipped. The new identity is saved right
        /// after the insert because SCOPE_IDENTITY reflects the latest insert in the scope.
        /// </summary>
        private string _GetLF05Hsql(int numb, string fac, int row, string identityParam)
        {
            StringBuilder strSQL = new StringBuilder(" IF NOT EXISTS ( SELECT LF05H_ID FROM LF05H WHERE LF05H_NUMB=");
            strSQL.Append(numb.ToString());
            strSQL.Append(" AND LF05H_FCTY=");
            strSQL.Append("'" + CommonUtility.CheckSingleQuotation(fac) + "') BEGIN ");
            strSQL.Append(TxMergeHelper.BuildInsertString(CurrentDS.Tables["LF05H"].Rows[row], false));
            strSQL.Append(" DECLARE @" + identityParam + " int SELECT @" + identityParam + " = SCOPE_IDENTITY() ");

            return strSQL.ToString();
        }

        /// <summary>
        /// Inserts one detail row with its link column tied to the header variable and saves the
        /// detail's own new identity in identityParam for LF05T, LF05O and IM08LF rows.
        /// </summary>
        private string _GetLF05Dsql(DataRow row, string linkParam, string identityParam)
        {
            StringBuilder strSQL = new StringBuilder(TxMergeHelper.BuildInsertString(row, false, "LF05D_LINK", linkParam));
            strSQL.Append(" DECLARE @" + identityParam + " int SELECT @" + identityParam + " = SCOPE_IDENTITY() ");

            return strSQL.ToString();
        }
        private string _GetLF05Osql(DataRow row, string linkParam)
        {
            StringBuilder strSQL = new StringBuilder(TxMergeHelper.BuildInsertString(row, false, "LF05O_LINK", linkParam));

            return strSQL.ToString();
        }
        private string _GetIM08LFsql(DataRow row, string linkParam)
        {
            StringBuilder strSQL = new StringBuilder(TxMergeHelper.BuildInsertString(row, false, "IM08LF_LF05DID", linkParam));

            return strSQL.ToString();
        }
        private string _GetLF05Tsql(DataRow row, string linkParam)
        {
            StringBuilder strSQL = new StringBuilder(TxMergeHelper.BuildInsertString(row, false, "LF05T_LINK", linkParam));

            return strSQL.ToString();
        }
        private string _GetLEEDsql(DataRow row, string linkParam)
        {
            StringBuilder strSQL = new StringBuilder(TxMergeHelper.BuildInsertString(row, false, "LEEDW_TICKETID", linkParam));

            return strSQL.ToString();
        }
        /// <summary>
        /// Looks up the package CC02 row for this log; without it the log row is skipped and
        /// logged. Otherwise it finds the live CC02 id by customer, site (NULL when empty) and
        /// token or number, and only when found inserts the log linked to it, then a CCLOGI row
        /// whose invoice is facility, dash and ticket number, e.g. facility 'N' and number 15 give
        /// 'N-15'.
        /// </summary>
        private string _GetCCLOGsql(DataRow row)
        {
            DataRow[] ccRows = CurrentDS.Tables["CC02"].Select("CC02_ID = " + row["CCLOG_CC02ID"]);
            if (ccRows.Length == 0 || ccRows[0]["CC02_ID"] == DBNull.Value)
            {
                TxLog.WriteEventLog(TxLog.LogTypes.DataTransfer, "CCLOG credit card link not found at scale - CCLOGID:" + row["CCLOG_ID"]);
                return "";
            }
            else
            {
                StringBuilder strSQL = new StringBuilder();
                string ccParameter = "CCLOG" + row["CCLOG_ID"];
                strSQL.Append(" DECLARE @" + ccParameter + " int ");
                strSQL.Append(" DECLARE @CCLOGI" + ccParameter + " int ");
                strSQL.Append(" SELECT @" + ccParameter + " = CC02_ID FROM CC02 WHERE CC02_CUST= ");
                strSQL.Append("'" + CommonUtility.CheckSingleQuotation(ccRows[0]["CC02_CUST"].ToString()) + "'");
                strSQL.Append((!string.IsNullOrEmpty(ccRows[0]["CC02_SITE"].ToString()) ? " AND CC02_SITE = '" + CommonUtility.CheckSingleQuotation(ccRows[0]["CC02_SITE"].ToString()) + "'" : " AND CC02_SITE IS NULL"));
                if (_bGlobalPaymentGateway)
                    strSQL.Append(" AND CC02_TOKEN = N'" + CommonUtility.CheckSingleQuotation(ccRows[0]["CC02_TOKEN"].ToString()) + "' ");
                else
                    strSQL.Append(" AND CC02_NUMBER = N'" + CommonUtility.CheckSingleQuotation(ccRows[0]["CC02_NUMBER"].ToString()) + "' ");
                strSQL.Append(" IF @" + ccParameter + " IS NOT NULL BEGIN ");
                strSQL.Append(TxMergeHelper.BuildInsertString(row, false, "CCLOG_CC02ID", ccParameter));
                strSQL.Append(" SELECT @CCLOGI" + ccParameter + "= SCOPE_IDENTITY() ");

                //get dec tick#
                DataRow[] ticketRows = CurrentDS.Tables["LF05H"].Select("LF05H_ID = " + row["CCLOG_XREF_LF05HID"]);
                if (ticketRows[0]["LF05H_FCTY"] == null)
                    TxLog.WriteEventLog(TxLog.LogTypes.DataTransfer, "Credit Card Log/Ticket link not found at scale - CCLOG_XREF_LF05HID:" + row["CCLOG_XREF_LF05HID"]);
                else
                {
                    strSQL.Append(" INSERT INTO CCLOGI(CCLOGI_LINK, CCLOGI_INVC, CCLOGI_AMNT) ");
                    strSQL.Append(" VALUES( @CCLOGI" + ccParameter + ", '" + CommonUtility.CheckSingleQuotation(ticketRows[0]["LF05H_FCTY"].ToString()) + "-' + CONVERT(NVARCHAR(10)," + ticketRows[0]["LF05H_NUMB"] + "), " + row["CCLOG_AMNT"] + ")");

                }
                strSQL.Append(" END ");
                return strSQL.ToString();
            }
        }
        private string _GetMT02sql(DataRow row, string linkParam)
        {
            StringBuilder strSQL = new StringBuilder(TxMergeHelper.BuildMT02InsertString(row, false, "MT02_LF05ID", linkParam));

            return strSQL.ToString();
        }

        private string _GetMT02Tsql(DataRow row)
        {
            StringBuilder strSQL = new StringBuilder(TxMergeHelper.BuildMT02TInsertString(row, false));

            return strSQL.ToString();
        }

        private string _GetLF22sql(DataRow row, string linkParam)
        {
            StringBuilder strSQL = new StringBuilder(TxMergeHelper.BuildLF22InsertString(row, false, "lf22_link", linkParam));

            return strSQL.ToString();
        }
        private string _GetLFSIGsql(DataRow row, string linkParam)
        {
            StringBuilder strSQL = new StringBuilder(TxMergeHelper.BuildInsertString(row, false, "lfsig_link", linkParam));

            return strSQL.ToString();
        }

        private string _GetIM03LFsql(DataRow row, string linkParam)
        {
            StringBuilder strSQL = new StringBuilder(TxMergeHelper.BuildInsertString(row, false, "IM03LF_TKID", linkParam));

            return strSQL.ToString();
        }

        private string _GetMP13sql(DataRow row, string linkParam)
        {
            StringBuilder strSQL = new StringBuilder(TxMergeHelper.BuildInsertString(row, false, "MP13_TICK", linkParam));

            return strSQL.ToString();
        }




        /// <summary>
        /// On the scale-style path each CC02 row is inserted or updated in batches, then the temp
        /// tables are folded into live ones. On the billing-style path each distinct CC02_TMP row
        /// is inserted if new, ticket placeholders '&lt;tempId&gt;*' are pointed at the live card
        /// id, and its CCLOG_TMP rows are added. Batches flush once the count passes 50. Card
        /// tables are recorded only when the last batch result is positive.
        /// </summary>
        private bool _InsertCreditCardData()
        {
            bool _bSuccess = true;
            int iCommandCount = 0;
            int iResult = 0;
            StringBuilder sb = new StringBuilder();
            if (_bSiteIsScale)
            {
                for (int i = 0; i < CurrentDS.Tables["CC02"].Rows.Count; i++)
                {
                    sb.Append(_GetCC02sql(false, i));

                    if (iCommandCount > 50)
                    {
                        iResult = CurrentDB.ExcuteSqlNonQueryX(sb.ToString());
                        sb.Remove(0, sb.Length);
                        iCommandCount = 0;

                        if (iResult < -1)
                            _bSuccess = false;
                    }
                    iCommandCount++;
                }
                if (sb.ToString().Length > 0)
                {
                    iResult = CurrentDB.ExcuteSqlNonQueryX(sb.ToString());
                    if (iResult < -1)
                        _bSuccess = false;
                }
                // The cleanup runs even if a batch failed; its result is combined with the batch
                // outcome.
                _bSuccess = _PerformTempCCCleanup() && _bSuccess;
            }
            else
            {
                int ccId = -1;
                string ccParameter = "";
                string strDestinedCCids = "";

                for (int i = 0; i < CurrentDS.Tables["CC02_TMP"].Rows.Count; i++)
                {
                    ccId = (int)CurrentDS.Tables["CC02_TMP"].Rows[i]["CC02_TMP_ID"];
                    ccParameter = "CC" + ccId;
                    // strDestinedCCids is a list like "'5','9'," of ids already written; the
                    // quotes make 5 not match 15, so each temp id is handled once even if it
                    // appears in several rows.
                    if (!(strDestinedCCids.Contains("'" + ccId.ToString() + "'")))
                    {
                        try
                        {
                            // @CC<id> is declared once per temp card and is read by the log
                            // statements that follow in the same batch; a batch flush only happens
                            // after a card and its logs are appended, so they stay together.
                            sb.Append(" DECLARE @" + ccParameter + " int ");
                            sb.Append(_GetCC02sql(true, i));
                         
                            //link temp CC02 to live CC02
                            string cardToken = CurrentDS.Tables["CC02_TMP"].Rows[i]["CC02_TMP_TOKEN"].ToString();
                            string cardNumber = CurrentDS.Tables["CC02_TMP"].Rows[i]["CC02_TMP_NUMBER"].ToString();
                            string cust = CurrentDS.Tables["CC02_TMP"].Rows[i]["CC02_TMP_CUST"].ToString();
                            string site = CurrentDS.Tables["CC02_TMP"].Rows[i]["CC02_TMP_SITE"].ToString();
                            sb.Append(" SELECT @" + ccParameter + " = CC02_ID FROM CC02 WHERE CC02_CUST= ");
                            sb.Append("'" + CommonUtility.CheckSingleQuotation(cust) + "'");
                            sb.Append((!string.IsNullOrEmpty(site) ? " AND CC02_SITE = '" + CommonUtility.CheckSingleQuotation(site) + "'" : " AND CC02_SITE IS NULL"));
                            if (_bGlobalPaymentGateway)
                                sb.Append(" AND CC02_TOKEN = N'" + CommonUtility.CheckSingleQuotation(cardToken) + "' ");
                            else
                                sb.Append(" AND CC02_NUMBER = N'" + CommonUtility.CheckSingleQuotation(cardNumber) + "' ");
                            sb.Append(" IF @" + ccParameter + " IS NOT NULL BEGIN ");
                            // Tickets written on the billing side before their card existed carry
                            // the temp id with a trailing '*' in LF05H_CC02ID, e.g. '42*'; this
                            // replaces it with the live id once the card is found.
                            sb.Append(" UPDATE LF05H SET LF05H_CC02ID = @" + ccParameter + " WHERE LF05H_CC02ID = '" + ccId + "*'");
                            sb.Append(" END ");
                        }
                        catch (Exception ex)
                        {
                            TxLog.WriteEventLog(TxLog.LogTypes.DataTransfer, "Merge Error " + ex.ToString());
                        }
                        DataRow[] ccLogRows = CurrentDS.Tables["CCLOG_TMP"].Select("CCLOG_TMP_CC02ID = " + ccId.ToString());
                        foreach (DataRow ccLogRow in ccLogRows)
                        {
                            try
                            {
                                sb.Append(_GetCCLOGsql(ccLogRow, ccParameter));
                            }
                            catch (Exception ex)
                            {
                                TxLog.WriteEventLog(TxLog.LogTypes.DataTransfer, "Merge Error " + ex.ToString());
                            }
                        }

                        if (iCommandCount > 50)
                        {
                            iResult = CurrentDB.ExcuteSqlNonQueryX(sb.ToString());

                            sb.Remove(0, sb.Length);
                            iCommandCount = 0;

                            if (iResult < -1)
                                _bSuccess = false;
                        }
                        iCommandCount++;
                        strDestinedCCids = strDestinedCCids + "'" + ccId.ToString() + "',";
                    }
                }

                // The result of this final batch is not compared against -1, so it affects only
                // the table-recording check, not the returned flag.
                if (sb.ToString().Length > 0)
                {
                    iResult = CurrentDB.ExcuteSqlNonQueryX(sb.ToString());
                }
            }
            if (iResult > 0)
            {
                _AddCreditCardTablesToList();
            }
            return _bSuccess;
        }

        /// <summary>
        /// Runs five statements in one batch, in an order they rely on. Temp logs are copied to
        /// CCLOG first, because that join still needs the '*' placeholders on closed tickets. The
        /// placeholders are then replaced, which lets the CCLOG_XREF insert match CCLOG_CC02ID to
        /// LF05H_CC02ID as text. CCLOGI rows follow for logs that have a ticket link. Two later
        /// batches delete temp logs and temp cards that no placeholder ticket points at. The method
        /// returns true in every case; the batch results are not read.
        /// </summary>
        private bool _PerformTempCCCleanup()
        {
            bool bSucceed = true;
            string _sqlQuery = @" 
INSERT INTO CCLOG(CCLOG_CUST, CCLOG_SITE, CCLOG_TDATE, CCLOG_PDATE, CCLOG_USER, CCLOG_INVC, CCLOG_AMNT, CCLOG_APPV,
                CCLOG_RTRANID, CCLOG_ACODE, CCLOG_RCODE, CCLOG_RTEXT, CCLOG_CC02ID) 
            SELECT 
                DISTINCT CCLOG_TMP_CUST, CCLOG_TMP_SITE, CCLOG_TMP_TDATE, CCLOG_TMP_PDATE, CCLOG_TMP_USER, CCLOG_TMP_INVC, CCLOG_TMP_AMNT, CCLOG_TMP_APPV,
                CCLOG_TMP_RTRANID, CCLOG_TMP_ACODE, CCLOG_TMP_RCODE, CCLOG_TMP_RTEXT, CC02_ID
            FROM CCLOG_TMP
            LEFT JOIN (SELECT * FROM LF05H WHERE LF05H_CC02ID LIKE '%*' AND LF05H_CLOSED = 1)LF05H ON CONVERT(VARCHAR(10), CCLOG_TMP_CC02ID )+'*' = LF05H_CC02ID 
            LEFT JOIN CC02_TMP ON CC02_TMP_ID = CCLOG_TMP_CC02ID
			LEFT JOIN CC02 ON CC02_CUST = CC02_TMP_CUST AND ISNULL(CC02_SITE,0) = ISNULL(CC02_TMP_SITE,0) AND ";
            if (_bGlobalPaymentGateway)
                _sqlQuery += " CC02_TMP_TOKEN = CC02_TOKEN ";
            else
                _sqlQuery += " CC02_TMP_NUMBER = CC02_NUMBER ";
            // Only temp logs with both a matching live card and a closed placeholder ticket are
            // copied; DISTINCT keeps one copy when several tickets share the same placeholder.
            _sqlQuery += " WHERE CC02_ID IS NOT NULL AND LF05H_CC02ID IS NOT NULL  ";
            _sqlQuery += @" 
update lf05h
set lf05h_cc02id = CONVERT(varchar(10), cc02_id)
from lf05h
inner join 
(
		select cc02_id, cc02_tmp_id 
		from cc02
		inner join cc02_tmp on cc02_tmp_cust = cc02_cust and isnull(cc02_tmp_site,0) = isnull(cc02_site,0) and ";
            if (_bGlobalPaymentGateway)
                _sqlQuery += " cc02_tmp_token = cc02_token  ";
            else
                _sqlQuery += " cc02_tmp_number = cc02_number ";
            _sqlQuery += @" )s 
on CONVERT(varchar(10), s.cc02_tmp_id )+'*' = lf05h_cc02id where lf05h_cc02id like '%*' 
";
            _sqlQuery += @" INSERT INTO CCLOG_XREF(CCLOG_XREF_LF05HID, CCLOG_XREF_CCLOGID) 
            SELECT LF05H_ID, CCLOG_ID FROM LF05H
            LEFT JOIN CCLOG ON CONVERT(VARCHAR(10), CCLOG_CC02ID ) = LF05H_CC02ID 
            LEFT JOIN CCLOG_XREF ON CCLOG_XREF_LF05HID = LF05H_ID
            WHERE CCLOG_XREF_LF05HID IS NULL AND CCLOG_ID IS NOT NULL AND LF05H_CLOSED = 1 AND CCLOG_INVC = convert(nvarchar(10), LF05H_ID)";

            _sqlQuery += @" INSERT INTO CCLOGI(CCLOGI_LINK, CCLOGI_INVC, CCLOGI_AMNT) 
            SELECT CCLOG_ID, LF05H_FCTY + '-'+ CONVERT(NVARCHAR(10),LF05H_NUMB), CCLOG_AMNT 
            FROM CCLOG
            LEFT JOIN CCLOGI ON CCLOG_ID = CCLOGI_LINK
            LEFT JOIN CCLOG_XREF ON CCLOG_ID = CCLOG_XREF_CCLOGID
			LEFT JOIN LF05H ON CCLOG_XREF_LF05HID = LF05H_ID
            WHERE CCLOGI_LINK IS NULL AND LF05H_ID IS NOT NULL";
            CurrentDB.ExcuteSqlNonQueryX(_sqlQuery);

            // Runs after the relink above, so temp rows whose tickets were just relinked no longer
            // match a placeholder and are removed here too.
            _sqlQuery = @"delete cclog_tmp from cclog_tmp 
left join cc02_tmp on cc02_tmp.cc02_tmp_id = cclog_tmp.cclog_tmp_cc02id 
left outer join lf05h on lf05h_cc02id = CONVERT(varchar(10), cc02_tmp_id) +'*' where lf05h_id is null";
            CurrentDB.ExcuteSqlNonQueryX(_sqlQuery.ToString());


            _sqlQuery = @" delete cc02_tmp from cc02_tmp left outer join lf05h on lf05h_cc02id = CONVERT(varchar(10), cc02_tmp_id) +'*' where lf05h_id is null";
            CurrentDB.ExcuteSqlNonQueryX(_sqlQuery.ToString());


            return bSucceed;
        }

        private string _GetCCLOGsql(DataRow row, string linkParam)
        {
            string ccParameter = "CCLOG" + row["CCLOG_TMP_ID"].ToString();

            StringBuilder strSQL = new StringBuilder();

            strSQL.Append(" IF @" + linkParam + " IS NOT NULL AND NOT EXISTS ( SELECT CCLOG_ID FROM CCLOG WHERE CCLOG_TDATE = '" + CommonUtility.CheckSingleQuotation(row["CCLOG_TMP_TDATE"].ToString()) +
                "' and CCLOG_ACODE = '" + CommonUtility.CheckSingleQuotation(row["CCLOG_TMP_ACODE"].ToString()) + "' and CCLOG_RTRANID = '" + CommonUtility.CheckSingleQuotation(row["CCLOG_TMP_RTRANID"].ToString()) + "') "
                + " BEGIN ");
            strSQL.Append(TxMergeHelper.BuildCCLOGTMPtoLiveInsertString(row, false, "CCLOG_TMP_CC02ID", linkParam));
            strSQL.Append(" DECLARE @" + ccParameter + " int SELECT @" + ccParameter + " = SCOPE_IDENTITY() ");
            strSQL.Append(" INSERT INTO CCLOGI(CCLOGI_LINK, CCLOGI_INVC, CCLOGI_AMNT) VALUES(@" + ccParameter + ", ");
            strSQL.Append("'" + CommonUtility.CheckSingleQuotation(row["LF05H_FCTY"] + "-" + row["LF05H_NUMB"]) + "',");
            strSQL.Append(row["CCLOG_TMP_AMNT"].ToString() + ")");
            strSQL.Append(" END ");
            return strSQL.ToString();
        }

        /// <summary>
        /// Builds an IF NOT EXISTS check on customer, site (IS NULL when empty) and token or
        /// number, for CC02 or CC02_TMP columns depending on tmp. Temp rows are only inserted;
        /// package CC02 rows are inserted when missing and updated otherwise.
        /// </summary>
        private string _GetCC02sql(bool tmp, int rowNum)
        {
            string ccTable = "CC02";
            if (tmp)
                ccTable = ccTable + "_TMP";

            string cardToken = CurrentDS.Tables[ccTable].Rows[rowNum][ccTable + "_TOKEN"].ToString();
            string cardNumber = CurrentDS.Tables[ccTable].Rows[rowNum][ccTable + "_NUMBER"].ToString();
            string cust = CurrentDS.Tables[ccTable].Rows[rowNum][ccTable + "_CUST"].ToString();
            string site = CurrentDS.Tables[ccTable].Rows[rowNum][ccTable + "_SITE"].ToString();

            StringBuilder strSQL = new StringBuilder(" IF NOT EXISTS ( SELECT CC02_ID FROM CC02 WHERE CC02_CUST= ");
            strSQL.Append("'" + CommonUtility.CheckSingleQuotation(cust) + "'");
            strSQL.Append((!string.IsNullOrEmpty(site) ? " AND CC02_SITE = '" + CommonUtility.CheckSingleQuotation(site) + "'" : " AND CC02_SITE IS NULL"));
            if (_bGlobalPaymentGateway)
                strSQL.Append(" AND CC02_TOKEN = N'" + CommonUtility.CheckSingleQuotation(cardToken) + "')");
            else
                strSQL.Append(" AND CC02_NUMBER = N'" + CommonUtility.CheckSingleQuotation(cardNumber) + "')");

            strSQL.Append(" BEGIN ");
            if (tmp)
                strSQL.Append(TxMergeHelper.BuildInsertStringforTemptoLive(CurrentDS.Tables["CC02_TMP"].Rows[rowNum], false));
            else
            {
                strSQL.Append(TxMergeHelper.BuildInsertString(CurrentDS.Tables["CC02"].Rows[rowNum], false));
                strSQL.Append(" END ELSE BEGIN");
                strSQL.Append(TxMergeHelper.BuildUpdateString(CurrentDS.Tables["CC02"].Rows[rowNum]));
            }
            strSQL.Append(" END ");
            return strSQL.ToString();
        }
        private void _AddCreditCardTablesToList()
        {
            if (_bSiteIsScale)
            {
                _AddTableToList("CC02");
            }
            else
            {
                _AddTableToList("CC02_TMP");
                _AddTableToList("CCLOG_TMP");
            }
        }

        /// <summary>
        /// Returns the delete statements for rows of the table that are in the database but not in
        /// the package; TRUXSYS is never deleted from, and a table missing from the package yields
        /// nothing.
        /// </summary>
        private string _CheckForDelete(string tableName)
        {
            StringBuilder sb = new StringBuilder();

            if (tableName.ToUpper() == "TRUXSYS")
                return "";

            DataTable dtCompare = _GetCompareTable(tableName);
            if (dtCompare != null)
            {
                DataView dvCompare = dtCompare.DefaultView;
                dvCompare.RowFilter = _ACTION_COLUMN + " = 'D'";
                if (dvCompare.Count > 0)
                {
                    sb.Append(_DoDelete(dvCompare, tableName, null, TxMergeHelper.GetTablePrimaryKeys(dvCompare.Table)));
                }
            }


            return sb.ToString();
        }

        /// <summary>
        /// Recursive delete for rows in dvParent, children before parents. For LF05 child tables,
        /// or a parent with a composite key, live child rows that still point at a parent row block
        /// its delete and raise a warning. With a composite key and no child rows, the child rows
        /// are deleted by key. Otherwise each child table's rows are deleted first, recursing, then
        /// the parent rows. Foreign keys spanning two columns appear as two adjacent rows for the
        /// same child table, hence the sort.
        /// </summary>
        private string _DoDelete(DataView dvParent, string tblParent, string fkColParent, DataColumn[] pkColParent)
        {
            if (tblParent.ToUpper() == "TRUXSYS" || pkColParent == null)
                return "";

            StringBuilder sb = new StringBuilder();
            TxMergeHelper merge = new TxMergeHelper(CurrentDB);
            DataView dvChildTables = new TxMergeHelper(CurrentDB).GetForeignKeyInfo(tblParent);
            dvChildTables.RowFilter = "Relationship = 'C'";
            dvChildTables.Sort = "ChildTable";
            if (dvChildTables.Count == 0)
            {
                sb.Append(_DeleteRows(dvParent, tblParent, fkColParent, pkColParent));
            }
            else
            {
                bool bExists = false;
                for (int i = 0; i < dvChildTables.Count; i++)
                {
                    string tblChild = dvChildTables[i]["ChildTable"].ToString();
                    if (tblChild.ToUpper().Contains("LF05") || pkColParent.Length > 1)
                    {
                        bool bSkipNext = false;
                        for (int x = 0; x < dvParent.Count; x++)
                        {
                            string filter = "";
                            if (pkColParent != null)
                                filter = dvChildTables[i]["CT_ForeignKeyColumn"].ToString() + " = " + TxMergeHelper._FormatValue(pkColParent[0], dvParent[x].Row);
                            else
                                filter = dvChildTables[i]["CT_ForeignKeyColumn"].ToString() + " = " + dvParent[x].Row[dvChildTables[i]["PT_PrimaryKeyColumn"].ToString()].ToString();

                            // When the next foreign-key row names the same child table, both
                            // columns go into one filter and bSkipNext makes the outer loop skip
                            // that row; e.g. a two-column key gives "FK1 = v1 and FK2 = v2".
                            if (dvChildTables.Count > 1)
                            {
                                if (i + 1 < dvChildTables.Count && dvChildTables[i + 1]["ChildTable"].ToString() == tblChild)
                                {
                                    string val = "";
                                    if (pkColParent.Length > 1)
                                    {
                                        val = TxMergeHelper._FormatValue(pkColParent[1], dvParent[x].Row);
                                    }
                                    else
                                    {
                                        val = TxMergeHelper._FormatValue(pkColParent[0], dvParent[x].Row);
                                    }
                                    filter = filter + " and " + dvChildTables[i + 1]["CT_ForeignKeyColumn"].ToString() + " = " + val;

                                    bSkipNext = true;
                                }
                            }

                            // Checks the live child table; any match means a row removed at the
                            // billing side is still in use here, so the user is warned, the filter
                            // logged and the cascading delete below is not done.
                            DataView dvTmp = CurrentDB.GetDataView("Select * from " + tblChild + " where " + filter, "Tickets");
                            if (dvTmp.Count > 0)
                            {
                                bExists = true;
                                string s = "A potential problem was encountered during the Merge procedure.\n";
                                s = s + pkColParent[0].ToString() + " = " + dvParent[x][pkColParent[0].ToString()].ToString();
                                s += " was deleted at the Billing Site. \nPlease contact your MELTEREN Administrator.";
                                TxMessageDialog.Show(s, "Merge Warning");
                                TxLog.WriteEventLog(TxLog.LogTypes.DataMerge, filter);
                            }
                            else
                            {
                                if (pkColParent.Length > 1 )
                                {
                                    bExists = true;
                                    sb.Append(" DELETE FROM " + tblChild + " where " + filter);
                                }
                       }
                        }
                        if (bSkipNext)
                            i++;
                    }

                }
                if (!bExists)
                {
                    for (int i = 0; i < dvChildTables.Count; i++)
                    {
                        string tblChild = dvChildTables[i]["ChildTable"].ToString();
                        string fkParentCol = dvChildTables[i]["CT_ForeignKeyColumn"].ToString();
                        string pkParentCol = dvChildTables[i]["PT_PrimaryKeyColumn"].ToString();

                        DataView dvChildTable = merge.GetChildTableRows(dvParent, pkParentCol, tblChild, fkParentCol);

                        if (dvChildTable.Count > 0)
                        {
                            string tblName = dvChildTable.Table.TableName;

                            // Children that are also in the package use their own primary keys;
                            // other children use every column as the key set, so their delete
                            // matches the row in full.
                            if (CurrentDS.Tables[tblName] != null && CurrentDS.Tables.Contains(tblName))
                            {
                                sb.Append(_DoDelete(dvChildTable, tblChild, fkParentCol, TxMergeHelper.GetTablePrimaryKeys(_GetCompareTable(tblName))));
                            }
                            else
                            {

                                DataColumn[] dcCol = new DataColumn[dvChildTable.Table.Columns.Count];
                                for (int j = 0; j < dvChildTable.Table.Columns.Count; j++)
                                {
                                    dcCol[j] = dvChildTable.Table.Columns[j];

                                }
                                sb.Append(_DoDelete(dvChildTable, tblChild, fkParentCol, dcCol));
                            }
                        }
                    }
                    // The parent delete is appended after all child deletes so the batch never
                    // leaves child rows pointing at a removed parent.
                    sb.Append(_DeleteRows(dvParent, tblParent, fkColParent, pkColParent));
                }
                else if (pkColParent.Length > 1)
                {
                    sb.Append(_DeleteRows(dvParent, tblParent, fkColParent, pkColParent));
                }
            }

            return sb.ToString();
        }
        /// <summary>
        /// Appends one delete per row in the view. Top-level calls have no foreign-key column and
        /// record the view's table name; nested calls record the name passed in.
        /// </summary>
        private string _DeleteRows(DataView dvTable, string tableName, string fkColumn, DataColumn[] pkColumn)
        {
            if (tableName.ToUpper().Trim() == "TRUXSYS")
                return "";

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < dvTable.Count; i++)
            {
                sb.Append(TxMergeHelper.BuildDeleteString(dvTable[i].Row, tableName, fkColumn, pkColumn));
            }

            if (dvTable.Count > 0)
            {
                string tbl = (fkColumn == null ? dvTable.Table.TableName : tableName);
                _AddTableToDeleteList(tbl);
            }

            return sb.ToString();
        }
        /// <summary>
        /// Applies the 'I' and 'U' rows of a table; the statements that the foreign-key info
        /// supplies to disable constraints go before the rows and the enabling statements after, so
        /// rows can be written even when they reference rows later in the batch.
        /// </summary>
        private string _DoInsertUpdate(string tableName)
        {
            StringBuilder sb = new StringBuilder();

            DataTable dtCompare = _GetCompareTable(tableName);
            if (dtCompare != null)
            {
                DataView dvCompare = dtCompare.DefaultView;
                dvCompare.RowFilter = _ACTION_COLUMN + " <> 'D'";
                if (dvCompare.Count > 0)
                {
                    DataView dvChildTables = new TxMergeHelper(CurrentDB).GetForeignKeyInfo(tableName);
                    //parent tables are also children of other tables
                    dvChildTables.RowFilter = "Relationship = 'P'";
                    foreach (DataRowView row in dvChildTables)
                    {
                        sb.Append(row["DisableConstraint"].ToString());
                    }

                    sb.Append(_InsertUpdateRows(dtCompare, true));

                    foreach (DataRowView row in dvChildTables)
                    {
                        sb.Append(row["EnableConstraint"].ToString());
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Update rows are written as insert-if-missing followed by an update, so a row that
        /// vanished from the live table is recreated. Identity values come from the package, so
        /// IDENTITY_INSERT is switched on around each block and off again, since SQL Server allows
        /// it for one table per session. TR01LF updates drop the RG03 foreign key to TR01LF_NUMB
        /// first and re-add it checked afterwards. The table is recorded when the compare table has
        /// any rows.
        /// </summary>
        private string _InsertUpdateRows(DataTable dtTable, bool bIdentityInsert)
        {
            StringBuilder sb = new StringBuilder();

            //Update
            DataView dv = dtTable.DefaultView;
            dv.RowFilter = _ACTION_COLUMN + " = 'U'";
            if (dv.Count > 0)
            {
                bool bIdentTable = TxMergeHelper.IsTableAutoIncrement(CurrentDS.Tables[dtTable.TableName]);
                if (bIdentTable) //UPDATING IDENTITY COLUMN NOT ALLOWED FROM SQL
                {
                    if (bIdentityInsert)
                    {
                        sb.Append(" SET IDENTITY_INSERT " + dtTable.TableName + " ON ");
                    }
                }
                if (dtTable.TableName.ToUpper() == "TR01LF")
                {
                    sb.Append(" ALTER TABLE [dbo].[RG03] DROP CONSTRAINT [FK_RG03_TR01LF_NUM] ");
                }

                for (int i = 0; i < dv.Count; i++)
                {

                    sb.Append(TxMergeHelper.BuildInsertStringIfNotExists(dv[i].Row, bIdentityInsert));
                    sb.Append(TxMergeHelper.BuildUpdateString(dv[i].Row));
                }
                if (bIdentTable)
                {
                    if (bIdentityInsert)
                    {
                        sb.Append(" SET IDENTITY_INSERT " + dtTable.TableName + " OFF ");
                    }
                }
                if (dtTable.TableName.ToUpper() == "TR01LF")
                {
                    sb.Append(@" ALTER TABLE [dbo].[RG03]  WITH CHECK ADD  CONSTRAINT [FK_RG03_TR01LF_NUM] FOREIGN KEY([RG03_TRUK])
                REFERENCES [dbo].[TR01LF] ([TR01LF_NUMB])
                ALTER TABLE [dbo].[RG03] CHECK CONSTRAINT [FK_RG03_TR01LF_NUM] ");
                }
            }
            //Insert
            dv.RowFilter = _ACTION_COLUMN + " = 'I'";
            if (dv.Count > 0)
            {
                bool bIdentTable = TxMergeHelper.IsTableAutoIncrement(CurrentDS.Tables[dtTable.TableName]);
                if (bIdentTable)
                {
                    if (bIdentityInsert)
                    {
                        sb.Append(" SET IDENTITY_INSERT " + dtTable.TableName + " ON ");
                    }
                }

                for (int i = 0; i < dv.Count; i++)
                {
                    sb.Append(TxMergeHelper.BuildInsertStringIfNotExists(dv[i].Row, bIdentityInsert));
                }

                if (bIdentTable)
                {
                    if (bIdentityInsert)
                    {
                        sb.Append(" SET IDENTITY_INSERT " + dtTable.TableName + " OFF ");
                    }
                }
            }

            if (dtTable.Rows.Count > 0)
            {
                _AddTableToUpdateList(dtTable.TableName);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Only TR02LF and TR01LF produce statements on the billing-style path; every other table
        /// returns an empty string. Each reseeds its identity to the current maximum id, so the
        /// next insert takes max+1, and then inserts package rows whose NUMB is not in the live
        /// table.
        /// </summary>
        private string _InsertTable(string tableName)
        {
            StringBuilder sb = new StringBuilder();

            //special tables
            if (tableName.Trim().ToUpper() == "TR02LF")
            {
                string sortKey = "TR02LF_NUMB";

                sb.Append(" declare @newcontseed int select  @newcontseed = max(tr02lf_id) from tr02lf dbcc checkident(tr02lf, RESEED, @newcontseed) ");


                DataTable dt = _GetTable(tableName, sortKey);
                if (dt != null)
                    foreach (DataRow Row in dt.Rows)
                    {
                        sb.Append(TxMergeHelper.BuildInsertString(Row, false));
                    }
            }
            else if (tableName.Trim().ToUpper() == "TR01LF")
            {
                string sortKey = "TR01LF_NUMB";

                sb.Append(" declare @newtrukseed int select  @newtrukseed = max(tr01lf_id) from tr01lf dbcc checkident(tr01lf, RESEED, @newtrukseed) ");


                DataTable dt = _GetTable(tableName, sortKey);
                if (dt != null)
                    foreach (DataRow Row in dt.Rows)
                    {

                        sb.Append(TxMergeHelper.BuildInsertString(Row, false));
                    }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns a copy holding the package rows whose sort-key values are not found in the live
        /// table, e.g. live NUMB {1,2} and package {2,3} keeps only 3. Both views are sorted on the
        /// key because DataView.Find needs a sort. A missing table is reported and null returned.
        /// </summary>
        private DataTable _GetTable(string tableName, string sortKey)
        {
            DataTable dtReturn = null;
            if (CurrentDS.Tables.Contains(tableName))
            {
                ArrayList arlSortKey = MelveZo.CommonUtility.ParseList(sortKey);
                object[] sortKeys = new object[arlSortKey.Count];
                dtReturn = CurrentDS.Tables[tableName].Clone();
                DataView dvLiveTable = CurrentDB.GetDataView("Select * from " + tableName, tableName);
                dvLiveTable.Sort = sortKey;

                DataView dvScaleTable = CurrentDS.Tables[tableName].DefaultView;
                dvScaleTable.Sort = sortKey;

                int rowIndex = -1;
                foreach (DataRowView drv in dvScaleTable)
                {
                    if (1 == arlSortKey.Count)
                    {
                        rowIndex = dvLiveTable.Find(drv[arlSortKey[0].ToString()]);
                    }
                    else
                    {
                        for (int i = 0; i < arlSortKey.Count; i++)
                        {
                            sortKeys[i] = drv[arlSortKey[i].ToString()];
                        }
                        rowIndex = dvLiveTable.Find(sortKeys);
                    }
                    if (rowIndex == -1)
                    {
                        _AddRow(drv.Row, ref dtReturn);
                    }
                }
            }
            else
            {
                if (!_bOnlineTransfer)
                    TxMessageDialog.Show("Error! Missing table " + tableName + " from Data Transfer file!");
                else
                    TxLog.WriteEventLog(TxLog.LogTypes.DataMerge, "Error. Missing table " + tableName + " from Data Transfer file.");
            }

            return dtReturn;
        }

        /// <summary>
        /// Copies every column except auto-increment ones, so those get fresh values in the target.
        /// </summary>
        private void _AddRow(DataRow row, ref DataTable dt)
        {
            DataRow newRow = dt.NewRow();
            foreach (DataColumn dc in row.Table.Columns)
            {
                if (!dc.AutoIncrement)
                    newRow[dc.ColumnName] = row[dc.ColumnName];
            }

            dt.Rows.Add(newRow);
        }

        /// <summary>
        /// Scale-style sites write their SY0A row and then process the SY0B rows in the package;
        /// billing-style sites do the reverse.
        /// </summary>
        private void _UpdateControlTables(bool mergeSuccess)
        {
            if (_bSiteIsScale)
            {
                _UpdateControlTableScaleSite(mergeSuccess);
                _CheckAndProcessLastTransferScaleSite();
            }
            else
            {
                _UpdateControlTableBillingSite(mergeSuccess);
                _CheckAndProcessLastTransferBillingSite();
            }

        }

        private void _UpdateControlTableBillingSite(bool mergeSuccess)
        {
            StringBuilder sbSQL = new StringBuilder();

            TransferConfirmationState state = mergeSuccess ?
                (TransferConfirmationState.MergeSuccess) :
                (TransferConfirmationState.MergeFail);

            sbSQL.Append(" Delete from SY0B where SY0B_FNAME = '" + CommonUtility.CheckSingleQuotation(CurrentDS.Tables["SY0B"].Rows[0]["SY0B_FNAME"].ToString()) + "'");

            foreach (DataRow rw in CurrentDS.Tables["SY0B"].Rows)
            {
                sbSQL.Append(" SET @cdte = '" + CommonUtility.CheckSingleQuotation(rw["SY0B_CDTE"].ToString()) + "'");
                sbSQL.Append(" INSERT INTO SY0B (SY0B_FNAME, SY0B_CDTE, SY0B_USER, SY0B_CONF, ");
                sbSQL.Append("SY0B_FCTY, SY0B_BATCH, SY0B_STIK, SY0B_ETIK, SY0B_TCNT, SY0B_TCASH) VALUES ('");
                sbSQL.Append(CommonUtility.CheckSingleQuotation(rw["SY0B_FNAME"].ToString()) + "', @cdte, '");
                sbSQL.Append(CommonUtility.CheckSingleQuotation(rw["SY0B_USER"].ToString()) + "',");
                sbSQL.Append("'" + ((int)state).ToString() + "','");
                sbSQL.Append(CommonUtility.CheckSingleQuotation(rw["SY0B_FCTY"].ToString()) + "',");
                sbSQL.Append(rw["SY0B_BATCH"].ToString() + ",");
                sbSQL.Append(rw["SY0B_STIK"].ToString() + ",");
                sbSQL.Append(rw["SY0B_ETIK"].ToString() + ",");
                sbSQL.Append(rw["SY0B_TCNT"].ToString() + ",");
                sbSQL.Append(rw["SY0B_TCASH"].ToString());
                sbSQL.Append(");");
            }


            string SQL = " DECLARE @cdte DATETIME ";
            CurrentDB.ExcuteSqlNonQuery(SQL + sbSQL.ToString());

        }

        /// <summary>
        /// Handles the SY0A rows sent back in the package. A row still in the Default state keeps
        /// in the live SY0A_CFCTY only the facilities that also appear in the package row, compared
        /// as split pieces without trimming each; none left, or no live row, counts as success.
        /// Success deletes the SY0A row, runs the trigger cleanup and schedules the file for
        /// deletion; failure only shows a message. Files are deleted only after the SQL ran without
        /// error.
        /// </summary>
        private void _CheckAndProcessLastTransferBillingSite()
        {
            StringBuilder sbSQL = new StringBuilder();
            if (CurrentDS.Tables["SY0A"].Rows.Count > 0)
            {
                StringCollection delFiles = new StringCollection();
                int iConf;
                TransferConfirmationState transState;
                string sFileName;
                string sCompleteFacilities;

                foreach (DataRow rw in CurrentDS.Tables["SY0A"].Rows)
                {
                    iConf = 0;
                    transState = TransferConfirmationState.Default;
                    if (int.TryParse(rw["SY0A_CONF"].ToString(), out iConf))
                    {
                        transState = (TransferConfirmationState)iConf;
                    }

                    sFileName = rw["SY0A_FNAME"].ToString();
                    if (transState == TransferConfirmationState.Default)
                    {
                        sCompleteFacilities = rw["SY0A_CFCTY"].ToString();
                        DataView txRow = _dbComp.GetDataView("Select SY0A_CFCTY from SY0A where SY0A_FNAME = '" + CommonUtility.CheckSingleQuotation(sFileName) + "'", "SY0A");
                        if (txRow.Count > 0)
                        {
                            // Example: live 'A,B,C' and package 'B,C' keep 'B,C'; live 'A' and
                            // package 'B' keep nothing, so the file counts as merged.
                            string[] sFacilities = txRow[0]["SY0A_CFCTY"].ToString().Trim().Split(',');
                            string[] sCurrentFacilities = sCompleteFacilities.Trim().Split(',');
                            string sStrippedFacilities = "";

                            foreach (string facility in sFacilities)
                            {
                                if (Array.IndexOf(sCurrentFacilities, facility) >= 0)
                                {
                                    sStrippedFacilities += facility + ",";
                                }
                            }
                            sStrippedFacilities = CommonUtility.RemoveStringEnding(sStrippedFacilities, ",");

                            if (sStrippedFacilities.Trim() == "")
                            {
                                transState = TransferConfirmationState.MergeSuccess;
                            }
                            else
                            {
                                _dbComp.UpdateRecord("SY0A", "SY0A_CFCTY = '" + CommonUtility.CheckSingleQuotation(sStrippedFacilities) + "'", "SY0A_FNAME = '" + CommonUtility.CheckSingleQuotation(sFileName) + "'");
                            }

                        }
                        else
                        {
                            transState = TransferConfirmationState.MergeSuccess;
                        }
                    }

                    if (transState == TransferConfirmationState.MergeFail)
                        TxMessageDialog.Show("Last data transfer failed to complete successfully! Please re-transfer. File: " + sFileName);
                    else if (transState == TransferConfirmationState.MergeSuccess)
                    {
                        sbSQL.Append(TxMergeHelper.GetSQLForTriggerCleanUp(sFileName));
                        sbSQL.Append(" Delete from SY0A where SY0A_FNAME = '");
                        sbSQL.Append(CommonUtility.CheckSingleQuotation(sFileName) + "'");

                        string filePath = TxMergeHelper.GetTransferFileDefaultDir(User.strLoggedInCompanyCode);
                        delFiles.Add(filePath + sFileName);
                    }
                }

                if (sbSQL.Length > 0)
                {
                    try
                    {
                        CurrentDB.ExcuteSqlNonQuery(sbSQL.ToString());
                        foreach (string delFile in delFiles)
                        {
                            if (File.Exists(delFile))
                            {
                                File.Delete(delFile);
                            }
                        }
                    }
                    catch (SqlException exp)
                    {
                        TxMessageDialog.Show("Error deleting records from SY0A: " + exp.Message, "DB Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception exp)
                    {
                        TxMessageDialog.Show("Error updating control table at Billing site: " + exp.Message, "Update Control Table Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the SY0A row for the file. A successful merge is stored as Default while
        /// facilities are left in SY0A_CFCTY, so other sites still take the file; it becomes
        /// MergeSuccess only when the list is empty.
        /// </summary>
        private void _UpdateControlTableScaleSite(bool mergeSuccess)
        {
            StringBuilder sbSQL = new StringBuilder();

            TransferConfirmationState state = mergeSuccess ?
                (TransferConfirmationState.MergeSuccess) :
                (TransferConfirmationState.MergeFail);

            sbSQL.Append(" Delete from SY0A where SY0A_FNAME = '" + CommonUtility.CheckSingleQuotation(CurrentDS.Tables["SY0A"].Rows[0]["SY0A_FNAME"].ToString()) + "'");
            sbSQL.Append(" DECLARE @cdte DATETIME SET @cdte = '" + CommonUtility.CheckSingleQuotation(CurrentDS.Tables["SY0A"].Rows[0]["SY0A_CDTE"].ToString()) + "'");
            sbSQL.Append(" INSERT INTO SY0A (SY0A_FNAME, SY0A_CDTE, SY0A_USER, SY0A_CONF, SY0A_CFCTY) VALUES ('");
            sbSQL.Append(CommonUtility.CheckSingleQuotation(CurrentDS.Tables["SY0A"].Rows[0]["SY0A_FNAME"].ToString()) + "', ");
            sbSQL.Append("@cdte, '");
            sbSQL.Append(CommonUtility.CheckSingleQuotation(CurrentDS.Tables["SY0A"].Rows[0]["SY0A_USER"].ToString()) + "',");

            if (state == TransferConfirmationState.MergeSuccess) //when the previous merge is "MergeSuccess"
            {
                if (CurrentDS.Tables["SY0A"].Rows[0]["SY0A_CFCTY"].ToString() != "") //then check if there's still any facility that need to perform merge
                {
                    //if there's facility that needs to perform merge, makr as default
                    state = TransferConfirmationState.Default;
                }

                sbSQL.Append("'" + ((int)state).ToString() + "',"); //otherwise record as 'Merge Success'
            }
            else if (state == TransferConfirmationState.MergeFail) //when the last merge is failed
            {
                // Reverts the row to its original values, which undoes the facility list that
                // _Init wrote, so the stored list still includes this site's facilities for a
                // retry.
                CurrentDS.Tables["SY0A"].Rows[0].RejectChanges(); //reject any accepted changes 
                sbSQL.Append("'" + ((int)state).ToString() + "',");//and record it as 'merge fail'
            }
            else
            {
                sbSQL.Append("'" + ((int)state).ToString() + "',");
            }

            sbSQL.Append("'" + CommonUtility.CheckSingleQuotation(CurrentDS.Tables["SY0A"].Rows[0]["SY0A_CFCTY"].ToString()) + "')");
            CurrentDB.ExcuteSqlNonQuery(sbSQL.ToString());

        }

        /// <summary>
        /// Handles the SY0B rows in the package, but only those whose facility belongs to the
        /// current owner in lm01. ExecuteScalar returns null when no row matches, which skips the
        /// row. Success deletes that file and batch row and schedules the template file for
        /// deletion; failure shows the file, facility and batch.
        /// </summary>
        private void _CheckAndProcessLastTransferScaleSite()
        {
            StringBuilder sbSQL = new StringBuilder();
            if (CurrentDS.Tables["SY0B"].Rows.Count > 0)
            {
                StringCollection delFiles = new StringCollection();
                int iConf;
                TransferConfirmationState transState;
                string sFileName;
                string sFacility;
                int iBatch;

                foreach (DataRow rw in CurrentDS.Tables["SY0B"].Rows)
                {
                    iConf = 0;
                    transState = TransferConfirmationState.Default;
                    if (int.TryParse(rw["SY0B_CONF"].ToString(), out iConf))
                    {
                        transState = (TransferConfirmationState)iConf;
                    }
                    sFileName = rw["SY0B_FNAME"].ToString();
                    sFacility = rw["SY0B_FCTY"].ToString();
                    iBatch = (int)rw["SY0B_BATCH"];

                    object res = null;

                    string sql = "Select * from lm01 where lm01_dste = '" + CommonUtility.CheckSingleQuotation(sFacility) + "' AND lm01_own=" + User.iHaulIt.ToString();
                    res = CurrentDB.ExecuteScalar(sql);
                    if (res != null)
                    {
                        if (transState == TransferConfirmationState.MergeFail)
                            TxMessageDialog.Show("Last data transfer failed to complete successfully! Please re-transfer. File: " + sFileName + " - Facility: " + sFacility + " - Batch#: " + iBatch.ToString());
                        else if (transState == TransferConfirmationState.MergeSuccess)
                        {
                            sbSQL.Append(" Delete from SY0B where SY0B_FNAME = '");
                            sbSQL.Append(CommonUtility.CheckSingleQuotation(sFileName) + "' AND SY0B_BATCH = " + iBatch);

                            string filePath = TxMergeHelper.GetTransferFileTemplateDefaultDir();
                            delFiles.Add(filePath + sFileName);
                        }
                    }
                }


                if (sbSQL.Length > 0)
                {
                    try
                    {
                        CurrentDB.ExcuteSqlNonQuery(sbSQL.ToString());
                        foreach (string delFile in delFiles)
                        {
                            if (File.Exists(delFile))
                            {
                                File.Delete(delFile);
                            }
                        }
                    }
                    catch (SqlException exp)
                    {
                        TxMessageDialog.Show("Error deleting records from SY0B: " + exp.Message, "DB Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception exp)
                    {
                        TxMessageDialog.Show("Error updating control table at scale site: " + exp.Message, "Update Control Table Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Moves the merged file to an upper-cased -BAK name, e.g. 'in.zip' becomes 'IN-BAK.ZIP'.
        /// When that name exists, it tries -BAK1 up to -BAK99 and uses the first free one, e.g.
        /// 'IN-BAK1.ZIP'; if all 99 exist the file stays. _sFileName is left holding the -BAK name.
        /// </summary>
        private void _RenameFile()
        {
            string filePath = _sDirPath + _sFileName;
            FileInfo fi = new FileInfo(filePath);

            string endCharacter = ".DAT";
            string endCharacter1 = "-BAK.DAT";

            if (_sFileName.ToUpper().EndsWith(".DAT"))
            {
                _sFileName = _sFileName.ToUpper().Replace(".DAT", "-BAK.DAT");
                endCharacter1 = "-BAK.DAT";
            }
            else if (_sFileName.ToUpper().EndsWith(".ZIP"))
            {
                _sFileName = _sFileName.ToUpper().Replace(".ZIP", "-BAK.ZIP");
                endCharacter = ".ZIP";
                endCharacter1 = "-BAK.ZIP";
            }
            else if (_sFileName.ToUpper().EndsWith(".TRX"))
            {
                _sFileName = _sFileName.ToUpper().Replace(".TRX", "-BAK.TRX");
                endCharacter = ".TRX";
                endCharacter1 = "-BAK.TRX";
            }

            if (!File.Exists(_sFileName))
            {
                fi.MoveTo(_sDirPath + _sFileName);
            }
            else
            {
                for (int i = 1; i < 100; i++)
                {
                    //max 2 figures
                    string iStr = i.ToString();

                    string tempFileName = _sFileName.ToUpper().Replace(endCharacter1, "-BAK" + iStr + endCharacter);
                    if (!File.Exists(tempFileName))
                    {
                        fi.MoveTo(_sDirPath + tempFileName);
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// Sets the MISCNEXT counter in SY00 to one more than the larger of two maxima in
        /// MT02_REFR: plain numeric references of up to ten characters, and the number after an SC,
        /// IN or AD prefix. The LIKE filters drop text ISNUMERIC accepts but a decimal cast
        /// rejects, such as '1,000' or '1E5'. Example: plain max 120 and SC300 give 301. Always
        /// runs on the company database.
        /// </summary>
        private void _UpdateMiscellaneousCounter()
        {
            //SY00_TYPE = MISCNEXT
            string sSql = @"DECLARE  @iCounter bigint
DECLARE @iTemp bigint

SELECT @iCounter = MAX(CAST(mt02_refr AS DECIMAL)) FROM mt02 
WHERE ISNUMERIC(mt02_refr) > 0 
    and LEN(mt02_refr)<=10
    and mt02_refr not like '%,%' 
    and mt02_refr not like '%+%' 
    and mt02_refr not like '%-%' 
    and mt02_refr not like '%E%'   

SELECT TOP 1 @iTemp = CAST(RIGHT(mt02_refr,LEN(mt02_refr) - 2) AS DECIMAL) FROM mt02 
WHERE LEN(mt02_refr)>2
    AND (mt02_refr LIKE 'SC%' or mt02_refr LIKE 'IN%' or mt02_refr LIKE 'AD%')
    AND ISNUMERIC(RIGHT(mt02_refr,LEN(mt02_refr) - 2)) = 1
    AND mt02_refr NOT LIKE '%,%' 
    AND mt02_refr NOT LIKE '%+%' 
    AND mt02_refr NOT LIKE '%-%' 
    AND mt02_refr NOT LIKE '%E%'  
ORDER BY CAST(RIGHT(mt02_refr,LEN(mt02_refr) - 2) AS DECIMAL) DESC

if @iTemp is null
begin 
	set @iTemp = 1
end

if @iCounter is null
begin
	set @iCounter = 1
end

SELECT @iTemp, @iCounter
UPDATE sy00 SET SY00_LAST = CASE WHEN @iCounter < @iTemp THEN @iTemp+1 ELSE @iCounter+1 END WHERE SY00_TYPE = 'MISCNEXT'; ";

            _dbComp.ExcuteSqlNonQuery(sSql);
        }

        /// <summary>
        /// Returns false for ticket, control and card tables, which have their own merge steps, and
        /// true for all other names, case and spacing ignored.
        /// </summary>
        private bool _IsSyncTable(string tableName)
        {
            if (tableName.Trim().ToUpper() == "LF05H" || tableName.Trim().ToUpper() == "LF05D" ||
                tableName.Trim().ToUpper() == "LF05O" || tableName.Trim().ToUpper() == "LF05T" ||
                tableName.Trim().ToUpper() == "SY0A" || tableName.Trim().ToUpper() == "SY0B" ||
                tableName.Trim().ToUpper() == "CC02" || tableName.Trim().ToUpper() == "CC02_TMP" ||
                tableName.Trim().ToUpper() == "CCLOG" || tableName.Trim().ToUpper() == "CCLOG_TMP" ||
                tableName.Trim().ToUpper() == "CCLOGI")
                return false;

            return true;
        }

        private void _AddTableToDeleteList(string tableName)
        {
            _DeleteTableList.Add(tableName);
            _AddTableToList(tableName);
        }
        /// <summary>
        /// Compares against the trimmed upper-case name, so only entries stored in that form are
        /// found.
        /// </summary>
        private bool _IsTableInDeleteList(string tableName)
        {
            if (_DeleteTableList.Contains(tableName.Trim().ToUpper()))
                return true;

            return false;
        }
        private void _AddTableToUpdateList(string tableName)
        {
            _UpdateTableList.Add(tableName);
            _AddTableToList(tableName);
        }
        private bool _IsTableInUpdateList(string tableName)
        {
            if (_UpdateTableList.Contains(tableName.Trim().ToUpper()))
                return true;

            return false;
        }
        private void _AddTableToList(string tableName)
        {
            if (!_IsTableInList(tableName))
                _TableList.Add(tableName);
        }
        private void _AddTicketTablesToList()
        {
            _AddTableToList("LF05H");
            _AddTableToList("LF05D");
            _AddTableToList("LF05T");
            _AddTableToList("LF05O");
        }
        private bool _IsTableInList(string tableName)
        {
            if (_TableList.Contains(tableName.Trim().ToUpper()))
                return true;

            return false;
        }

        private DataTable _GetCompareTable(string tableName)
        {
            string sKeys = "";
            DataTable ret = null;
            if (TxMergeHelper.IsTriggerTable(tableName) && CurrentDS.Tables[tableName] != null && (CurrentDS.Tables[tableName].Columns.Contains(_ACTION_COLUMN)))
            {
                ret = CurrentDS.Tables[tableName];
            }
            else if (CurrentDS.Tables[tableName] != null && CurrentDS.Tables.Contains(tableName))
            {
                DataColumn[] pkColumn = CurrentDS.Tables[tableName].PrimaryKey;
                object[] sortKeys = new object[pkColumn.Length];

                for (int i = 0; i < pkColumn.Length; i++)
                {
                    sKeys += pkColumn[i].ColumnName;
                    if (i < pkColumn.Length - 1)
                        sKeys += ",";
                }

                ret = CurrentDS.Tables[tableName].Clone();
                ret.Columns.Add(_ACTION_COLUMN, System.Type.GetType("System.String"));

                DataView dvSY03 = null;
                if (tableName == "USERCOMP")
                {
                    dvSY03 = CurrentDB.GetDataView("Select SY03_CODE from SY03", "SY03");
                }

                DataView dvLiveTable = CurrentDB.GetDataView("Select * from " + tableName, tableName);
                DataView dvScaleTable = CurrentDS.Tables[tableName].DefaultView;

                if (sKeys != "")
                {
                    dvLiveTable.Sort = sKeys;
                    dvScaleTable.Sort = sKeys;
                }

                int rowIndex = -1;
                bool bAllowUpdate = true;
                foreach (DataRowView drvCurrent in dvLiveTable)
                {
                    if (tableName == "USERCOMP")
                    {
                        bAllowUpdate = _AllowUSERCOMPUpdate(dvSY03, drvCurrent);
                    }
                    if (bAllowUpdate)
                    {
                        if (pkColumn.Length > 1)
                        {
                            for (int i = 0; i < pkColumn.Length; i++)
                            {
                                sortKeys[i] = drvCurrent[pkColumn[i].ColumnName];
                            }
                            rowIndex = dvScaleTable.Find(sortKeys);
                        }
                        else if (1 == pkColumn.Length)
                        {
                            rowIndex = dvScaleTable.Find(drvCurrent[pkColumn[0].ColumnName]);
                        }
                        else
                        {
                            //special tables (without primary keys)
                            rowIndex = TxMergeHelper.FindRowWithNoPKey(dvScaleTable, drvCurrent);
                        }

                        //update, deleted ony
                        if (rowIndex >= 0)
                        {
                            //update
                            if (TxMergeHelper.CompareData(drvCurrent.Row, dvScaleTable[rowIndex].Row))
                            {
                                TxMergeHelper.AddCompareRow("U", dvScaleTable[rowIndex].Row, ref ret);
                            }
                        }
                        else
                        {
                            TxMergeHelper.AddCompareRow("D", drvCurrent.Row, ref ret);
                        }
                    }
                }


                bAllowUpdate = true;
                foreach (DataRowView drvCurrent in dvScaleTable)
                {
                    if (tableName == "USERCOMP" )
                    {
                        bAllowUpdate = _AllowUSERCOMPUpdate(dvSY03, drvCurrent);
                    }
                    if (bAllowUpdate)
                    {
                        if (pkColumn.Length > 1)
                        {
                            for (int i = 0; i < pkColumn.Length; i++)
                            {
                                sortKeys[i] = drvCurrent[pkColumn[i].ColumnName];
                            }
                            rowIndex = dvLiveTable.Find(sortKeys);
                        }
                        else if (pkColumn.Length == 1)
                        {
                            rowIndex = dvLiveTable.Find(drvCurrent[pkColumn[0].ColumnName]);
                        }
                        else
                        {
                            //special tables (without primary keys)
                            rowIndex = TxMergeHelper.FindRowWithNoPKey(dvLiveTable, drvCurrent);
                        }
                        if (-1 == rowIndex)
                        {
                            TxMergeHelper.AddCompareRow("I", drvCurrent.Row, ref ret);
                        }
                    }
                }
            }
            else
            {
                if (!_bOnlineTransfer)
                    TxMessageDialog.Show("Error! Missing table " + tableName + " from Data Transfer file!");
                else
                    TxLog.WriteEventLog(TxLog.LogTypes.DataMerge, "Error. Missing table " + tableName + " from Data Transfer file.");
            }

            return ret;
        }

        /// <summary>
        /// Allows a USERCOMP row only when its company code matches an SY03 code, case ignored; a
        /// null view allows nothing.
        /// </summary>
        private bool _AllowUSERCOMPUpdate(DataView dvSY03, DataRowView drvCurrent)
        {
            bool bAllowUpdate = false;
            if (dvSY03 != null)
            {
                foreach (DataRowView drv in dvSY03)
                {
                    if (drvCurrent["USERCOMP_COMPANY"].ToString().ToUpper() == drv["SY03_CODE"].ToString().ToUpper())
                    {
                        bAllowUpdate = true;
                        break;
                    }
                }
                
            }
            return bAllowUpdate;
        }

        /// <summary>
        /// Asks lm01 which of the listed facilities are active and owned by the current owner, then
        /// keeps in sFacilities only the ones not found, which other sites still have to merge.
        /// Returns true when at least one was found. Example: 'A,B,C' with this site owning A gives
        /// 'B,C' and true; owning none leaves the list and returns false. An empty list returns
        /// false.
        /// </summary>
        private bool _AllowCurrentScaleSiteToUpdate(ref string sFacilities)
        {
            bool bLinkBySiteDec = false;
            if (sFacilities.Trim() != "")
            {
                string[] sFacs = sFacilities.Split(',');

                string sql = "select lm01_dste from lm01 where LM01_ACTIVE=1 AND lm01_own=" + User.iHaulIt.ToString() + " AND lm01_dste in (";

                foreach (string sFac in sFacs)
                {
                    sql = sql + "'" + CommonUtility.CheckSingleQuotation(sFac) + "',";
                }
                sql = CommonUtility.RemoveStringEnding(sql, ",");
                sql = sql + ")";
                DataView dvFacilities = _dbComp.GetDataView(sql, "lm01");
                DataColumn[] pk = new DataColumn[] { dvFacilities.Table.Columns["lm01_dste"] };
                // Setting the key and sort makes Find usable; duplicate lm01_dste values in the
                // result would make setting the primary key throw.
                dvFacilities.Table.PrimaryKey = pk;
                dvFacilities.Sort = "lm01_dste ASC";
                string sTempFac = "";
                foreach (string sFac in sFacs)
                {
                    if (dvFacilities.Find(sFac.Trim()) < 0)
                    {
                        sTempFac += sFac.Trim() + ",";
                    }
                }
                sTempFac = CommonUtility.RemoveStringEnding(sTempFac, ",");
                int iFoundFacilities = 0;
                if (sTempFac.Trim() != "")
                    iFoundFacilities = sTempFac.Split(',').Length;

                if (iFoundFacilities < sFacs.Length)//some facilites defined for this scale site
                {
                    sFacilities = sTempFac;
                    bLinkBySiteDec = true;
                }
            }
            return bLinkBySiteDec;
        }
        #endregion
    }
}
