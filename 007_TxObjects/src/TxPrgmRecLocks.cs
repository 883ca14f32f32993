/*
 * Keeps cooperative locks as rows of PRGMRECLOCK in the company database, keyed by a lock type and
 * two keys. Each instance has its own owner id, so two instances conflict even inside one process.
 * The holder is whoever owns the row with the lowest PRGMRECLOCK_ID for the key. CheckAndSetLock
 * inserts a row, then re-reads to settle simultaneous takers; ReleaseLock deletes only this
 * instance's row. Each query opens its own connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MelveZo;
using MelveZo.MessageDialogs;
using System.Windows.Forms;

namespace TxObjects
{
    /// <summary>
    /// Program and record locks kept in the company table PRGMRECLOCK. A lock belongs to the
    /// instance that took it: a second instance (another user, terminal or screen) asking for the
    /// same lock is refused until the holder releases it.
    /// </summary>
    public class TxPrgmRecLocks
    {
        #region Enums
        /// <summary>
        /// Stored as 'P_' plus the member name, e.g. CustomerBilling becomes P_CustomerBilling, so
        /// renaming a member changes the stored lock type.
        /// </summary>
        public enum ProgramLock
        {
            CustomerBilling,
            Inquiry,
            GSC
        }

        /// <summary>
        /// Stored as 'R_' plus the member name, e.g. R_LM02.
        /// </summary>
        public enum RecordLockTable
        {
            LM02,
            Model,
            Route
        }
        #endregion

        #region Private Members
        private string _sLockType;
        private string _sKey1;
        private string _sKey2;
        /// <summary>
        /// New id for each instance. It tags this instance's rows, and _GetOtherHolder compares
        /// against it to tell them from others.
        /// </summary>
        private string _sOwner = Guid.NewGuid().ToString();
        /// <summary>
        /// Set only after a successful take, so a repeated CheckAndSetLock returns at once.
        /// </summary>
        private bool _bHeld;
        private Database _dbComp;
        #endregion

        #region Constructors
        public TxPrgmRecLocks(ProgramLock programLock) : this("P_" + programLock.ToString(), "", "")
        {
        }

        public TxPrgmRecLocks(ProgramLock programLock, string sKey) : this("P_" + programLock.ToString(), sKey, "")
        {
        }

        public TxPrgmRecLocks(RecordLockTable recordTable, string sKey) : this("R_" + recordTable.ToString(), sKey, "")
        {
        }

        public TxPrgmRecLocks(RecordLockTable recordTable, string sKey, string sKey2) : this("R_" + recordTable.ToString(), sKey, sKey2)
        {
        }

        private TxPrgmRecLocks(string sLockType, string sKey1, string sKey2)
        {
            _sLockType = sLockType;
            // Null keys become empty and keys are trimmed, so ' 12 ' and '12' name the same lock.
            _sKey1 = (sKey1 ?? "").Trim();
            _sKey2 = (sKey2 ?? "").Trim();
            _dbComp = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, User.bUseSSPISecurity);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// True when someone else holds the lock.
        /// </summary>
        public bool CheckLock()
        {
            // Also false when the first row for the key is this instance's own.
            return _GetOtherHolder() != null;
        }

        /// <summary>
        /// As CheckLock, and tells the user who holds the lock.
        /// </summary>
        public bool CheckAndShowLock()
        {
            DataRow drHolder = _GetOtherHolder();
            if (drHolder == null)
                return false;

            _ShowLock(drHolder);
            return true;
        }

        /// <summary>
        /// Takes the lock; false (after telling the user) when someone else holds it.
        /// </summary>
        public bool CheckAndSetLock()
        {
            // Does not re-read the table: a lock taken earlier is assumed still to be there.
            if (_bHeld)
                return true;

            DataRow drHolder = _GetOtherHolder();
            if (drHolder != null)
            {
                _ShowLock(drHolder);
                return false;
            }

            // The row records user, terminal and local time, which other instances show in their
            // refusal message.
            using (SqlConnection conn = new SqlConnection(_dbComp.strConnect))
            using (SqlCommand cmd = new SqlCommand("INSERT INTO PRGMRECLOCK (PRGMRECLOCK_TYPE, PRGMRECLOCK_KEY1, PRGMRECLOCK_KEY2, PRGMRECLOCK_OWNER, PRGMRECLOCK_USER, PRGMRECLOCK_TERMID, PRGMRECLOCK_DATE) VALUES (@type, @key1, @key2, @owner, @user, @termid, @date)", conn))
            {
                _AddKeyParameters(cmd);
                cmd.Parameters.AddWithValue("@user", User.strUserId ?? "");
                cmd.Parameters.AddWithValue("@termid", User.sTerminalID ?? "");
                cmd.Parameters.AddWithValue("@date", DateTime.Now);
                conn.Open();
                cmd.ExecuteNonQuery();
            }

            // Two takers at once: the earliest row wins, a later one gives its row back.
            if (_GetOtherHolder() != null)
            {
                // This path returns false without telling the user, unlike the refusal above.
                _Delete();
                return false;
            }

            _bHeld = true;
            return true;
        }

        public void ReleaseLock()
        {
            // When nothing is held the delete matches no row.
            _Delete();
            _bHeld = false;
        }
        #endregion

        #region Private Methods
        private DataRow _GetOtherHolder()
        {
            DataTable dt = new DataTable("PRGMRECLOCK");
            using (SqlConnection conn = new SqlConnection(_dbComp.strConnect))
            using (SqlCommand cmd = new SqlCommand("SELECT PRGMRECLOCK_OWNER, PRGMRECLOCK_USER, PRGMRECLOCK_TERMID, PRGMRECLOCK_DATE, PRGMRECLOCK_ID FROM PRGMRECLOCK WHERE PRGMRECLOCK_TYPE = @type AND PRGMRECLOCK_KEY1 = @key1 AND PRGMRECLOCK_KEY2 = @key2 ORDER BY PRGMRECLOCK_ID", conn))
            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
            {
                _AddKeyParameters(cmd);
                da.Fill(dt);
            }

            // Rows come ordered by PRGMRECLOCK_ID and only the first counts. The result is null
            // when there is no row or the first is this instance's own, and that row otherwise.
            if (dt.Rows.Count == 0 || dt.Rows[0]["PRGMRECLOCK_OWNER"].ToString() == _sOwner)
                return null;
            return dt.Rows[0];
        }

        private void _Delete()
        {
            using (SqlConnection conn = new SqlConnection(_dbComp.strConnect))
            using (SqlCommand cmd = new SqlCommand("DELETE FROM PRGMRECLOCK WHERE PRGMRECLOCK_TYPE = @type AND PRGMRECLOCK_KEY1 = @key1 AND PRGMRECLOCK_KEY2 = @key2 AND PRGMRECLOCK_OWNER = @owner", conn))
            {
                _AddKeyParameters(cmd);
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        private void _AddKeyParameters(SqlCommand cmd)
        {
            cmd.Parameters.AddWithValue("@type", _sLockType);
            cmd.Parameters.AddWithValue("@key1", _sKey1);
            cmd.Parameters.AddWithValue("@key2", _sKey2);
            cmd.Parameters.AddWithValue("@owner", _sOwner);
        }

        private void _ShowLock(DataRow drHolder)
        {
            // Types starting with 'P_' are reported as a process, all others as a record.
            TxMessageDialog.Show("This " + (_sLockType.StartsWith("P_") ? "process" : "record") + " is in use by " + drHolder["PRGMRECLOCK_USER"].ToString().Trim() +
                " on terminal " + drHolder["PRGMRECLOCK_TERMID"].ToString().Trim() + " since " + drHolder["PRGMRECLOCK_DATE"].ToString() + ".",
                "Record Lock", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        #endregion
    }
}
