/*
 * Builds the data set one site sends to its partner site. It reads which table groups DT01
 * configures for the site's role and loads every table of those groups into one of two DataSets,
 * one per database. It then appends a control row naming the file and wraps both sets in a
 * TxTransferFile. TransferBillingData drives the run, and each _GetTable overload loads one table,
 * skipping tables already loaded. The DataSets and the file name are instance state that each run
 * resets or regenerates; the name must exist before any table loads.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;

using MelveZo;
using MelveZo.Serializer;
using MelveZo.TxLogging;

namespace TxObjects.Scaling
{
    /// <summary>
    /// Sending side of the site data transfer: gathers the tables of the data types set up in DT01
    /// into a TxTransferFile that TxSiteDataMerge merges at the other site.
    /// </summary>
    public class TxSiteDataTransfer
    {
        /// <summary>
        /// Company code; it is used in upper case to build the transfer file name.
        /// </summary>
        private string _sCompCode;
        /// <summary>
        /// Connections to the company and data databases, made with the signed-in user's settings.
        /// Tables marked DATA in the data-type list come from _dbData and all others from _dbComp.
        /// </summary>
        private Database _dbComp;
        private Database _dbData;
        private DataSet _dsComp;
        private DataSet _dsData;
        private TxTransferFile _txTransfer;
        /// <summary>
        /// Name of the file being built. The trigger-table path marks rows as sent under this name,
        /// so it is set before any table is loaded.
        /// </summary>
        private string _sFileName = "";

        #region "public properties"
        public DataSet DataSetComp
        {
            get { return _dsComp; }
        }
        public DataSet DataSetData
        {
            get { return _dsData; }
        }
        public TxTransferFile TransferFileData
        {
            get { return _txTransfer; }
        }
        #endregion

        #region "public functions"
        public TxSiteDataTransfer(string sCompCode)
        {
            _sCompCode = sCompCode;
            _dbComp = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, User.bUseSSPISecurity);
            _dbData = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA, User.bUseSSPISecurity);
            _dsComp = new DataSet();
            _dsData = new DataSet();
        }

        /// <summary>
        /// Fills DataSetComp and DataSetData with the tables of the data types that DT01 sets for
        /// this site ('B' at a billing site, 'S' at a scale site) and wraps them in TransferFileData.
        /// sCompList is a quoted, comma-separated list of company codes ("'AA','BB'").
        /// </summary>
        public bool TransferBillingData(bool bBillingSite, bool bOnline, string sFacilities, string sCompList)
        {
            try
            {
                // Each call starts with empty sets, so tables from an earlier call are not carried
                // over. The Contains checks in _GetTable only remove duplicates within one run.
                _dsComp = new DataSet();
                _dsData = new DataSet();

                string sDataType = bBillingSite ? "B" : "S";
                DataView dvDT01 = _dbComp.GetDataView("SELECT * FROM DT01 WHERE DT01_TYPE = '" + sDataType + "'", "DT01");
                ArrayList alGroups = new ArrayList();
                // Only the first DT01 row of the type is read, and its DT01_CONFIGID is parsed
                // into group ids. With no row the list stays empty, and the file carries only CC02
                // (at a billing site) and the control row.
                if (dvDT01.Count > 0)
                    alGroups = CommonUtility.ParseList(dvDT01[0]["DT01_CONFIGID"].ToString());

                DataSet dsDataTypes = TxMergeHelper.GetAvailableDataTypes();
                // Table 1 of the data-type set lists groupId, tablename and database for each
                // table. Without it the groups cannot be mapped to tables, so the run returns
                // false without logging.
                if (dsDataTypes.Tables.Count < 2)
                    return false;

                // For example, company 'ab' at a billing site gives 'MAB', the 14-digit local time
                // and '.DAT'. A scale site's file starts with 'S'.
                _sFileName = (bBillingSite ? "M" : "S") + _sCompCode.ToUpper() + DateTime.Now.ToString("yyyyMMddHHmmss") + ".DAT";

                foreach (object oGroup in alGroups)
                {
                    // Single quotes in the group id are doubled so the value stays one string
                    // literal in the DataTable filter expression.
                    DataRow[] drTables = dsDataTypes.Tables[1].Select("groupId ='" + oGroup.ToString().Replace("'", "''") + "'");
                    foreach (DataRow drTable in drTables)
                    {
                        string sTable = drTable["tablename"].ToString();
                        // Rows without a table name are skipped.
                        if (sTable == "")
                            continue;

                        if (drTable["database"].ToString() == "DATA")
                            _GetTable(_dbData, ref _dsData, sTable, sCompList);
                        else
                            _GetTable(_dbComp, ref _dsComp, sTable, sFacilities, bOnline);
                    }
                }

                // The scale site's merge also takes in the billing site's cards on file.
                if (bBillingSite)
                    _GetTable(_dbComp, ref _dsComp, "CC02", sFacilities, bOnline);
                _AddControlRow(bBillingSite, sFacilities);

                // TransferFileData is replaced only on success. When an exception is caught, it
                // keeps any earlier run's file even though both DataSets were already reset.
                _txTransfer = new TxTransferFile();
                _txTransfer.FileName = _sFileName;
                _txTransfer.DataSetComp = _dsComp;
                _txTransfer.DataSetData = _dsData;
                return true;
            }
            catch (Exception exp)
            {
                TxLog.WriteEventLog(TxLog.LogTypes.DataTransfer, "The data transfer can not be completed! " + exp.Message);
                return false;
            }
        }
        #endregion

        #region "private functions"
        private void _GetTable(Database db, ref DataSet ds, string sTable, string sCompList)
        {
            if (ds.Tables.Contains(sTable))
                return;

            // A name already in brackets is used as given; any other name is bracketed, e.g. SY03
            // becomes [SY03].
            string sSql = "SELECT * FROM " + (sTable.StartsWith("[") ? sTable : "[" + sTable + "]");
            // SY03 is limited to the listed companies; with a null or empty list the whole table
            // is loaded.
            if (sTable.ToUpper() == "SY03" && !string.IsNullOrEmpty(sCompList))
                sSql += " WHERE SY03_CODE IN (" + sCompList + ")";
            db.GetTableIntoDataSet(ref ds, sTable, sSql);
            // The primary key and auto-increment settings are applied through TxMergeHelper for
            // this database once the table is filled.
            TxMergeHelper merge = new TxMergeHelper(db);
            merge.SetPrimaryKey(ds.Tables[sTable]);
            merge.SetAutoIncrementProperty(ds.Tables[sTable]);
        }

        private void _GetTable(Database db, ref DataSet ds, string sTable, string sFacilities, bool bOnline)
        {
            // Skips tables already loaded in this run and tables that TxMergeHelper excludes for
            // this database.
            if (ds.Tables.Contains(sTable) || TxMergeHelper.IsExcludeTable(sTable, db))
                return;

            // A trigger table is loaded under the name GetTableNameIfTriggerUsed returns and
            // renamed to sTable further down. That rename lets the Contains check above also catch
            // a repeated trigger table.
            string sLoaded = TxMergeHelper.GetTableNameIfTriggerUsed(sTable);
            if (TxMergeHelper.IsTriggerTable(sTable))
                TxMergeHelper.GetTriggerTableIntoDataSet(ref ds, sLoaded, _sFileName, db, bOnline, sFacilities);
            else if (TxMergeHelper.IsSpecialTable(sTable))
                TxMergeHelper.GetSpecialTableIntoDataSet(ref ds, sTable, db);
            else
                db.GetTableIntoDataSet(ref ds, sTable, "SELECT * FROM [" + sTable + "]");

            TxMergeHelper merge = new TxMergeHelper(db);
            merge.SetPrimaryKey(ds.Tables[sLoaded]);
            if (TxMergeHelper.IsTriggerTable(sTable))
            {
                // The changes now go with this file: marked as sent, they travel as the customers' rows
                // with their action (I, U, D) under the table's own name.
                TxMergeHelper.UpdateCM03TR(db, ds.Tables[sLoaded], _sFileName, bOnline, sFacilities);
                ds.Tables[sLoaded].TableName = sTable;
            }
            // Whichever branch loaded the table, it is found under sTable by this point.
            merge.SetAutoIncrementProperty(ds.Tables[sTable]);
        }

        private void _AddControlRow(bool bBillingSite, string sFacilities)
        {
            string sCtl = bBillingSite ? "SY0A" : "SY0B";
            // The control table is created if no loaded table has this name, and missing columns
            // are added with the table name as prefix. A billing site gets SY0A_FNAME, SY0A_CDTE,
            // SY0A_USER, SY0A_CONF and SY0A_CFCTY, and only _CDTE is typed DateTime.
            DataTable dt = _dsComp.Tables.Contains(sCtl) ? _dsComp.Tables[sCtl] : _dsComp.Tables.Add(sCtl);
            foreach (string sCol in new string[] { "_FNAME", "_CDTE", "_USER", "_CONF", bBillingSite ? "_CFCTY" : "_FCTY" })
            {
                if (!dt.Columns.Contains(sCtl + sCol))
                    dt.Columns.Add(sCtl + sCol, sCol == "_CDTE" ? typeof(DateTime) : typeof(string));
            }

            DataRow dr = dt.NewRow();
            dr[sCtl + "_FNAME"] = _sFileName;
            dr[sCtl + "_CDTE"] = DateTime.Now;
            dr[sCtl + "_USER"] = User.strUserId;
            // The confirmation state is stored as its numeric value in text.
            dr[sCtl + "_CONF"] = ((int)TransferConfirmationState.Default).ToString();
            // A null facility list is written as an empty string.
            dr[sCtl + (bBillingSite ? "_CFCTY" : "_FCTY")] = sFacilities ?? "";
            dt.Rows.Add(dr);
        }
        #endregion
    }
}
